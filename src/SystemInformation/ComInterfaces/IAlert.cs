using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="Alert"/> interface declarations.
	/// </summary>
	[Guid("E617A2DC-2821-49C0-A034-D66B613C4010")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IAlert
	{
		/// <summary>
		/// The alert id.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// The time of the alert.
		/// </summary>
		DateTime Time { get; }

		/// <summary>
		/// Gets the alerts of this id around a time.
		/// </summary>
		AlertCollection GetAlertsAtTime(DateTime Time, int hoursBefore, int maxCountBefore, int hoursAfter, int maxCountAfter);

		/// <summary>
		/// Gets the alerts of this id before now.
		/// </summary>
		AlertCollection GetAlertsNow(int hoursBefore, int maxCountBefore);
	}
}
