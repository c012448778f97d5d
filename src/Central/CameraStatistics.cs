using System;
using System.Globalization;
using System.Runtime.InteropServices;
using VideoOS.Sdk.Central.ComInterfaces;
using VideoOS.Sdk.SystemInformation.RecorderServices;

namespace VideoOS.Sdk.Central
{
	/// <summary>
	/// Statistics of one camera as its recording server counted them.
	/// </summary>
	[Guid("1D8DC417-77F3-4EAD-B3CA-4A77491EDCD7"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CameraStatistics : ICameraStatistics
	{
		private CameraStatisticsInfo _info;

		internal CameraStatistics(CameraStatisticsInfo info)
		{
			_info = info;
		}

		/// <summary>
		/// The time when the camera was started or its counters reset.
		/// </summary>
		public DateTime SpawnTime
		{
			get { return _info.SpawnTime; }
		}

		/// <summary>
		/// The guid of the camera.
		/// </summary>
		public string Id
		{
			get { return _info.CameraId.ToString(); }
		}

		/// <summary>
		/// The guid of the camera.
		/// </summary>
		public string guid
		{
			get { return _info.CameraId.ToString(); }
		}

		/// <summary>
		/// Name of the camera.
		/// </summary>
		public string Name
		{
			get { return _info.Name; }
		}

		/// <summary>
		/// Codec used by the camera.
		/// </summary>
		public string Codec
		{
			get { return _info.Codec; }
		}

		/// <summary>
		/// Width of the incoming image.
		/// </summary>
		public int Width
		{
			get { return _info.Width; }
		}

		/// <summary>
		/// Height of the incoming image.
		/// </summary>
		public int Height
		{
			get { return _info.Height; }
		}

		/// <summary>
		/// Incoming FPS.
		/// </summary>
		public double FPS
		{
			get { return _info.Fps; }
		}

		/// <summary>
		/// Kilobytes received since SpawnTime.
		/// </summary>
		public double ReceivedKBytes
		{
			get { return _info.ReceivedKBytes; }
		}

		/// <summary>
		/// Number of frames received.
		/// </summary>
		public int TotalFrames
		{
			get { return _info.TotalFrames; }
		}

		/// <summary>
		/// Number of frames with active motion detection.
		/// </summary>
		public int MotionDetection
		{
			get { return _info.MotionDetection; }
		}

		/// <summary>
		/// Number of times the camera has not responded.
		/// </summary>
		public int NotResponceNumber
		{
			get { return _info.NotResponding; }
		}

		/// <summary>
		/// Number of active users.
		/// </summary>
		public string Active
		{
			get { return _info.ActiveUsers.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Number of users connecting.
		/// </summary>
		public string Connecting
		{
			get { return _info.ConnectingUsers.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Number of users and components using the camera.
		/// </summary>
		public string Running
		{
			get { return _info.RunningUsers.ToString(CultureInfo.InvariantCulture); }
		}
	}
}
