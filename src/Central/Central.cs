using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using VideoOS.Sdk.Central.ComInterfaces;
using VideoOS.Sdk.SystemInformation;
using VideoOS.Sdk.SystemInformation.RecorderServices;

namespace VideoOS.Sdk.Central
{
	/// <summary>
	/// Watches a VMS through a <see cref="SystemInfo"/> of its own: its devices, status updates,
	/// device changes and camera statistics.
	/// </summary>
	[Guid("DF300024-5849-4DC7-A8A9-4D109E15AA8E"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(ICentralEvents)), ComVisible(true)]
	public class Central : ICentral
	{
		/// <summary>
		/// The kind of a <see cref="CentralDevice"/>.
		/// </summary>
		public enum DeviceType
		{
			Camera,
			Microphone,
		}

		private SystemInfo _systemInfo;
		private ConnectStates _connectionState = ConnectStates.NotConnected;
		private CentralDeviceCollection _devices = new CentralDeviceCollection(new List<CentralDevice>());
		private int _aliveInterval = 1;
		private int _systemInfoUpdateInterval = 600;
		private int _secondsSinceUpdate;
		private Timer _aliveTimer;
		private object _lock = new object();

		/// <summary>
		/// Sent when <see cref="ConnectionState"/> has changed.
		/// </summary>
		public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
		/// <summary>
		/// Sent every <see cref="SystemInfoUpdateInterval"/> seconds after the configuration is read again.
		/// </summary>
		public event EventHandler<SystemStatusEventArgs> SystemStatusUpdated;
		/// <summary>
		/// Sent for each device that appeared or went away since the last read of the configuration.
		/// </summary>
		public event EventHandler<DeviceEventArgs> DeviceEvent;
		/// <summary>
		/// Sent with the statistics that <see cref="RequestCameraStatistics"/> asked for.
		/// </summary>
		public event EventHandler<CameraStatisticsEventArgs> CameraStatisticsUpdated;

		/// <summary>
		/// Seconds between two ticks of the alive timer.
		/// </summary>
		public int AliveInterval
		{
			get { return _aliveInterval; }
		}

		/// <summary>
		/// Seconds between two reads of the configuration; 0: never. Default 600.
		/// </summary>
		public int SystemInfoUpdateInterval
		{
			get { return _systemInfoUpdateInterval; }
			set { _systemInfoUpdateInterval = value; }
		}

		/// <summary>
		/// The connection state to the VMS.
		/// </summary>
		public ConnectStates ConnectionState
		{
			get { return _connectionState; }
			private set
			{
				if (_connectionState == value)
					return;
				_connectionState = value;
				if (ConnectionStateChanged != null)
					ConnectionStateChanged(this, new ConnectionStateChangedEventArgs(value));
			}
		}

		/// <summary>
		/// True if connected to a VMS server.
		/// </summary>
		public bool IsConnected
		{
			get { return _connectionState == ConnectStates.Connected; }
		}

		/// <summary>
		/// The cameras and audio devices of the system at the last read of the configuration.
		/// </summary>
		public CentralDeviceCollection Devices
		{
			get { return _devices; }
		}

		/// <summary>
		/// Connects to the server with Basic authentication and starts the alive timer.
		/// </summary>
		/// <returns>True if there is no error connecting.</returns>
		public bool Connect(string serverAddress, string userName, string password)
		{
			Close();
			_systemInfo = new SystemInfo();
			ConnectionState = ConnectStates.TryingToLogOn;
			if (!_systemInfo.Connect(serverAddress, userName, password, AuthenticationType.Basic))
			{
				ConnectionState = ConnectStates.FailedToConnect;
				return false;
			}
			_devices = ReadDevices();
			_secondsSinceUpdate = 0;
			ConnectionState = ConnectStates.Connected;
			_aliveTimer = new Timer(OnAliveTimer, null, _aliveInterval * 1000, _aliveInterval * 1000);
			return true;
		}

		/// <summary>
		/// Stops the alive timer and closes the connection.
		/// </summary>
		public void Close()
		{
			lock (_lock)
			{
				if (_aliveTimer != null)
					_aliveTimer.Dispose();
				_aliveTimer = null;
				ConnectionState = ConnectStates.NotConnected;
			}
		}

		/// <summary>
		/// Asks the camera's recording server for its statistics and sends them with CameraStatisticsUpdated.
		/// </summary>
		/// <param name="guid">Camera guid.</param>
		/// <param name="Reset">"true" clears the counters of the camera.</param>
		public void RequestCameraStatistics(string guid, string Reset)
		{
			Camera camera = _systemInfo.Cameras[guid];
			bool reset = string.Equals(Reset, bool.TrueString, StringComparison.OrdinalIgnoreCase);
			CameraStatisticsInfo info = camera.Recorder.Service.CameraGetStatistics(_systemInfo.Token, new Guid(camera.Id), reset);
			if (CameraStatisticsUpdated != null)
				CameraStatisticsUpdated(this, new CameraStatisticsEventArgs(new CameraStatistics(info)));
		}

		/// <summary>
		/// Requests the statistics of every camera.
		/// </summary>
		/// <param name="Reset">"true" clears the counters.</param>
		public void RequestCameraStatisticsList(string Reset)
		{
			foreach (Camera camera in _systemInfo.Cameras)
				RequestCameraStatistics(camera.Id, Reset);
		}

		private CentralDeviceCollection ReadDevices()
		{
			List<CentralDevice> devices = new List<CentralDevice>();
			foreach (Camera camera in _systemInfo.Cameras)
				devices.Add(new CentralDevice(camera.Id, camera.Name, DeviceType.Camera));
			foreach (AudioDevice audioDevice in _systemInfo.AudioDevices)
				devices.Add(new CentralDevice(audioDevice.Id, audioDevice.Name, DeviceType.Microphone));
			return new CentralDeviceCollection(devices);
		}

		private void OnAliveTimer(object state)
		{
			lock (_lock)
			{
				if (_aliveTimer == null)
					return;
				_secondsSinceUpdate += _aliveInterval;
				if (_systemInfoUpdateInterval == 0 || _secondsSinceUpdate < _systemInfoUpdateInterval)
					return;
				_secondsSinceUpdate = 0;
				try
				{
					if (!_systemInfo.Connect())
					{
						ConnectionState = ConnectStates.FailedToConnect;
						return;
					}
					ConnectionState = ConnectStates.Connected;
					CentralDeviceCollection oldDevices = _devices;
					_devices = ReadDevices();
					if (SystemStatusUpdated != null)
						SystemStatusUpdated(this, new SystemStatusEventArgs(_devices));
					RaiseDeviceEvents(_devices, oldDevices, true);
					RaiseDeviceEvents(oldDevices, _devices, false);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.GetType() + ": " + ex.Message + "\n" + ex.StackTrace);
				}
			}
		}

		/// <summary>
		/// Sends DeviceEvent for each device of devices whose Id is not in others.
		/// </summary>
		private void RaiseDeviceEvents(CentralDeviceCollection devices, CentralDeviceCollection others, bool added)
		{
			HashSet<string> otherIds = new HashSet<string>();
			foreach (CentralDevice device in others)
				otherIds.Add(device.Id);
			foreach (CentralDevice device in devices)
				if (!otherIds.Contains(device.Id) && DeviceEvent != null)
					DeviceEvent(this, new DeviceEventArgs(device, added));
		}
	}
}
