using System;
using System.Runtime.InteropServices;
using VideoOS.Sdk.Central.ComInterfaces;
using VideoOS.Sdk.SystemInformation;

namespace VideoOS.Sdk.Central
{
	/// <summary>
	/// The new connection state.
	/// </summary>
	[ComVisible(true)]
	public class ConnectionStateChangedEventArgs : EventArgs
	{
		private ConnectStates _connectionState;

		internal ConnectionStateChangedEventArgs(ConnectStates connectionState)
		{
			_connectionState = connectionState;
		}

		/// <summary>
		/// The state after the change.
		/// </summary>
		public ConnectStates ConnectionState
		{
			get { return _connectionState; }
		}
	}

	/// <summary>
	/// The system information after an update.
	/// </summary>
	[ComVisible(true)]
	public class SystemStatusEventArgs : EventArgs
	{
		private CentralDeviceCollection _devices;

		internal SystemStatusEventArgs(CentralDeviceCollection devices)
		{
			_devices = devices;
		}

		/// <summary>
		/// The devices of the system.
		/// </summary>
		public CentralDeviceCollection Devices
		{
			get { return _devices; }
		}
	}

	/// <summary>
	/// A device that appeared or went away.
	/// </summary>
	[ComVisible(true)]
	public class DeviceEventArgs : EventArgs
	{
		private CentralDevice _device;
		private bool _added;

		internal DeviceEventArgs(CentralDevice device, bool added)
		{
			_device = device;
			_added = added;
		}

		/// <summary>
		/// The device.
		/// </summary>
		public CentralDevice Device
		{
			get { return _device; }
		}

		/// <summary>
		/// True if the device appeared, false if it went away.
		/// </summary>
		public bool Added
		{
			get { return _added; }
		}
	}

	/// <summary>
	/// Camera statistics of the CameraStatisticsUpdated event.
	/// </summary>
	[Guid("3E851340-0E0D-4288-8A76-6A284A07B629"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CameraStatisticsEventArgs : EventArgs, ICameraStatisticsEventArgs
	{
		private CameraStatistics _cameraStatistics;

		internal CameraStatisticsEventArgs(CameraStatistics cameraStatistics)
		{
			_cameraStatistics = cameraStatistics;
		}

		/// <summary>
		/// Camera statistics for this event.
		/// </summary>
		public CameraStatistics CameraStatistics
		{
			get { return _cameraStatistics; }
		}
	}
}
