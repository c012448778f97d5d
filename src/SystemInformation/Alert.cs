namespace VideoOS.Sdk.SystemInformation
{
	using System;
	using System.Diagnostics;

	using VideoOS.Sdk.SystemInformation.ComInterfaces;

	using VideoOS.Common.Proxy.Server;
	using VideoOS.Sdk.Properties;
    using VideoOS.Sdk.SystemInformation;

	/// <summary>
	/// Provides access to details for individual alert.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("951122F2-3E11-4044-BD42-8E54002CF07E")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Alert : IAlert
	{
		/// <summary>
		/// Each alert keeps its id and time; only an alert built with a SystemInfo can query the
		/// server for further alerts.
		/// </summary>
		private Guid _guid;
		private DateTime _dateTime;
		private SystemInfo _systemInfo;
		private AlertCollection _alerts;

		internal Alert(Guid guid, DateTime datetime)
		{
			_guid = guid;
			_dateTime = datetime;
		}

		internal Alert(Guid guid, DateTime datetime, SystemInfo systemInfo)
		{
			_systemInfo = systemInfo;
			_guid = guid;
			_dateTime = datetime;
		}

		/// <summary>
		/// The Alert unique id
		/// </summary>
		public string Id
		{
			get { return _guid.ToString(); }
		}

		/// <summary>
		/// Get the time of the alert
		/// </summary>
		public DateTime Time
		{
			get { return _dateTime; }
		}

        /// <summary>
        /// Gets alerts from a time
        /// </summary>
        /// <param name="Time">The alarm at time</param>
        /// <param name="hoursBefore">How many hours before</param>
        /// <param name="maxCountBefore">Max alarm before</param>
        /// <param name="hoursAfter">How many hours after</param>
        /// <param name="maxCountAfter">Max alarm after</param>
		public AlertCollection GetAlertsAtTime(DateTime Time, int hoursBefore, int maxCountBefore, int hoursAfter, int maxCountAfter)
		{
            // The server call takes an array of ids, and this alert's own id is the only one sent,
            // rebuilt from its string form.
            Guid[] ids = new Guid[1];
            ids[0] = new Guid(Id);
            TimeSpan before = new TimeSpan(hoursBefore, 0, 0);
            TimeDuration tsBefore = new TimeDuration();
            // TimeDuration counts microseconds while a TimeSpan tick is 100 ns, so ticks are
            // divided by 10; for example, 2 hours is 72,000,000,000 ticks, or 7,200,000,000
            // microseconds.
            tsBefore.MicroSeconds = before.Ticks / 10;
            TimeSpan after = new TimeSpan(hoursAfter, 0, 0);
            TimeDuration tsAfter = new TimeDuration();
            tsAfter.MicroSeconds = after.Ticks / 10;
			try
			{
				_alerts = new AlertCollection();
                // Any exception here, including one from a missing SystemInfo, is only traced, and
                // the method then returns null instead of throwing.
                _alerts.CreateAlertCollection(_systemInfo.LoginServer.ServerService.AlertsGetAroundWithSpan(_systemInfo.Token, ids,  Time, tsBefore, maxCountBefore, tsAfter, maxCountAfter));
				return _alerts;
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.GetType() + ": " + exc.Message + "\n" + exc.StackTrace);

			}
			return null;
		}

        /// <summary>
        /// Gets alerts now
        /// </summary>
        /// <param name="hoursBefore">How many hours before</param>
        /// <param name="maxCountBefore">Max alarm before</param>
        public AlertCollection GetAlertsNow(int hoursBefore, int maxCountBefore)
		{
			// Uses local time, and the span and count after it are both passed as zero.
			return GetAlertsAtTime(DateTime.Now, hoursBefore, maxCountBefore, 0, 0);
		}
	}
}
