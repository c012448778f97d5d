using System.Threading;

namespace VideoOS.Sdk.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	using VideoOS.RemoteViewer.AudioPlayerActiveXDotNet;
	
	using VideoOS.Sdk.SystemInformation.ComInterfaces;
	using VideoOS.Sdk.SystemInformation;
	using VideoOS.Sdk.UI.ComInterfaces;
	using VideoOS.Sdk.Properties;
	using VideoOS.Sdk.Central;

	/// <summary>
	/// The audio control provides support for depicting live, past or pre recorded 
	/// audio from speakers
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(IConnectionStatesEvents))]
    [System.Drawing.ToolboxBitmap(typeof(AudioControl))] 	
    [System.Runtime.InteropServices.Guid("63253204-A096-48dd-9B64-81E45502F73A")]
	[System.Runtime.InteropServices.ComVisible(true)]
    [System.ComponentModel.Description("Providces access to audio from Contoso XProtect")]
	public class AudioControl : System.ComponentModel.Component, IAudioControl
	{
		/// <summary>
		/// Drives one audio player, so at most one device is connected at a time and selecting
		/// another disconnects the current one.
		/// </summary>
		private System.ComponentModel.IContainer components;

        private AudioPlayerActiveXImplClass _audioPlayerActiveX;

		private SystemInfo _systemInfo;
		
		private AudioDevice _selectedAudioDevice;

		private ConnectStates _deviceConnectionState;

		private bool _mute;
		private double _volume;

		private PlayDirection _playDirection;
		private double _playSpeed;

		/// <summary>
		/// Sent when <see cref="DeviceConnectionState"/> has changed.
		/// </summary>
		public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

		/// <summary>
		/// Creates the control with its audio player and a <see cref="SystemInfo"/> to connect.
		/// </summary>
		public AudioControl()
		{
			InitializeComponent();
			_audioPlayerActiveX.OnConnectionAttemptCompleted += _audioPlayerActiveX_OnConnectionAttemptCompleted;
			_systemInfo = new SystemInfo();
			_volume = 1.0d;
			_playSpeed = 1.0d;
		}
		
		/// <summary>
		/// Dispose() calls Dispose(true)
		/// Dispose(bool disposing) executes in two distinct scenarios.
		/// If disposing equals true, the method has been called directly
		/// or indirectly by a user's code. Managed and unmanaged resources
		/// can be disposed.
		/// If disposing equals false, the method has been called by the 
		/// runtime from inside the finalizer and you should not reference 
		/// other objects. Only unmanaged resources can be disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if ( disposing )
				{
					_audioPlayerActiveX.Disconnect();
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			
			this._audioPlayerActiveX = new AudioPlayerActiveXImplClass();
		}
		/// <summary>
		/// This handler ends the TryingToLogOn state that SelectAudioDevice waits on, and any
		/// unsuccessful result becomes FailedToConnect.
		/// </summary>
		private void _audioPlayerActiveX_OnConnectionAttemptCompleted(bool bConnectionSuccessful)
		{
			if (bConnectionSuccessful)
			{
				this.DeviceConnectionState = ConnectStates.Connected;
			}
			else
			{
				this.DeviceConnectionState = ConnectStates.FailedToConnect;
			}
		}

		/// <summary>
		/// Gets SystemInfo for the connected server
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public SystemInfo SystemInfo
		{
			get { return _systemInfo; }
		}

		/// <summary>
		/// Connects to an XProtect system
		/// </summary>
		/// <param name="serverAddress">The server address e.g. http://localhost or http://server:80</param>
		/// <param name="userName">The User name</param>
		/// <param name="password">The password</param>
		/// <param name="authenticationType">The authentication type</param>
		/// <returns>true if connection was successfull</returns>
		public bool Connect(string serverAddress, string userName, string password, AuthenticationType authenticationType)
		{
			// Dropping the selection first disconnects the player, so no device from an earlier
			// connection stays selected.
			SelectAudioDevice((AudioDevice)null);
			if (_systemInfo.Connect(serverAddress, userName, password, authenticationType))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Connects to an XProtect system
		/// </summary>
		/// <param name="systemInfo">The SystemInfo to connect</param>
		/// <returns>true if connection was successfull</returns>
		public bool Connect(SystemInfo systemInfo)
		{
			AttachSystemInfo(systemInfo);
			return _systemInfo.Connect();
		}

		/// <summary>
		/// Attach an already connected SystemInfo.
		/// </summary>
		/// <param name="systemInfo">The SystemInfo to use</param>
		public void AttachSystemInfo(SystemInfo systemInfo)
		{
			// The null check comes before the selection is cleared, so a rejected call leaves the
			// current device untouched.
			if (systemInfo == null)
				throw new System.NullReferenceException(Resources.SystemInfoNull);
			SelectAudioDevice((AudioDevice)null);
			_systemInfo = systemInfo;
		}

		/// <summary>
		/// Determins whether the control is connected or not
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool IsConnected
		{
			// Requires a SystemInfo from Connect or AttachSystemInfo; before that the access
			// throws NullReferenceException.
			get { return SystemInfo.IsConnected; }
		}

		/// <summary>
		/// Gets a collection of the available speaker devices 
		/// (known after being connected to the system)
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public AudioDeviceCollection AudioDevices
		{
			get { return SystemInfo.AudioDevices; }
		}

		/// <summary>
		/// Gets the selected speaker device 
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public AudioDevice SelectedAudioDevice
		{
			get { return _selectedAudioDevice; }
			set { SelectAudioDevice(value); }
		}

		/// <summary>
		/// Set or get mute status
		/// </summary>
		public bool Mute
		{
			get { return _mute; }
			set 
			{ 
				_mute = value;
				_audioPlayerActiveX.SetMuting(value);
			}
		}

		/// <summary>
		/// Select a speaker device from the SpeakerDevices collection
		/// </summary>
		/// <param name="audioDevice">the speaker device to display</param>
		/// <returns>true if the speaker device is now available</returns>
		public bool SelectAudioDevice(AudioDevice audioDevice)
		{
			// Disconnect always runs first, so a failed selection leaves no device connected and
			// the selection null.
			_audioPlayerActiveX.Disconnect();
			if (audioDevice != null && SystemInfo.IsConnected == true)
			{
				// The state is set before connecting, so the wait below ends only after the
				// completion handler sets Connected or FailedToConnect, checking every 10 ms.
				DeviceConnectionState = ConnectStates.TryingToLogOn;
				bool returnValue = _audioPlayerActiveX.ConnectUsingConfigurationXml(SystemInfo.UserName, SystemInfo.Password, audioDevice.ConnectionXml);
				if (returnValue == true)
				{
					while (DeviceConnectionState == ConnectStates.TryingToLogOn)
						Thread.Sleep(10);

					if (DeviceConnectionState == ConnectStates.Connected)
					{
						_selectedAudioDevice = audioDevice;
						return true;
					}
				}
			}
			_selectedAudioDevice = null;
			return false;
		}

		/// <summary>
		/// Select a speaker device from the speaker collection
		/// </summary>
		/// <param name="audioDeviceName">the speaker device name to display</param>
		/// <returns>true if the speaker device is now available</returns>
		public bool SelectAudioDevice(string audioDeviceName)
		{
			AudioDevice audioDevice = AudioDevices[audioDeviceName];
			// The && short-circuits, so a name that yields null returns false without touching the
			// player.
			return (audioDevice != null && SelectAudioDevice(audioDevice));
		}

		/// <summary>
		/// Play associated speaker device live
		/// </summary>
		public void PlayLive()
		{
			if (HasSelectedDevice)
			{
				// Stop halts both live and playback, so the two modes never run together.
				Stop();
				this._audioPlayerActiveX.LiveStart();
			}
		}

		/// <summary>
		/// Check to see that it is connected and has a speaker device 
		/// </summary>
		public bool HasSelectedDevice
		{
			get { return SystemInfo.IsConnected && SelectedAudioDevice != null; }
		}
		
		/// <summary>
		/// Play speaker device recording from a specific time
		/// </summary>
		/// <param name="time">time from which to play</param>
		public void Play(DateTime time)
		{
			if (SystemInfo.IsConnected == true && SelectedAudioDevice != null)
			{
				Stop();
                // Direction is sent as a short: 0 when _playDirection differs from the enum
                // default, 1 when it equals it; the time is converted to a double by
                // TimeConverter.
                this._audioPlayerActiveX.PlaybackStart(VideoOS.Sdk.SystemInformation.TimeConverter.ToDouble(time), (short)(_playDirection != default(PlayDirection) ? 0:1), _playSpeed);
			}
		}

		/// <summary>
		/// Stop playing
		/// </summary>
		public void Stop()
		{
			if (SystemInfo.IsConnected == true && SelectedAudioDevice != null)
			{
				this._audioPlayerActiveX.LiveStop();
				this._audioPlayerActiveX.PlaybackStop();
			}
		}

		/// <summary>
		/// Get/set play direction
		/// </summary>
		public PlayDirection PlayDirection
		{
			get { return _playDirection; }
			set 
			{
                // Changing direction stops the current audio, and the new value applies only on
                // the next Play call.
                this.Stop();
                _playDirection = value;
			}
		}

		/// <summary>
		/// The speed is given as a percentage of real time ( 1.0 = Real time)
		/// </summary>
		public double PlaySpeed
		{
			get { return _playSpeed; }
			set 
			{
                // Like direction, a new speed stops the current audio and applies on the next Play
                // call.
                Stop();
                _playSpeed = value;
			}
		}

		/// <summary>
		/// Gets or sets the volume 
		/// </summary>
		[System.ComponentModel.DefaultValue(1.0d)]
		public double Volume
		{
			get { return _volume; }
			set 
			{ 
				// Only 0.0 to 1.0 inclusive is accepted, and an out-of-range value throws before
				// the field or the player changes.
				if (value < 0.0d || value > 1.0d)
					throw new System.ArgumentOutOfRangeException(Resources.Volume);
				_volume = value;
				_audioPlayerActiveX.SetVolume(value);
			}
		}

		/// <summary>
		/// Get device connections status
		/// </summary>
		public ConnectStates DeviceConnectionState
		{
			get
			{
				return _deviceConnectionState;
			}
			set 
			{
				bool changed = _deviceConnectionState != value;
				_deviceConnectionState = value;
				if (changed && ConnectionStateChanged != null)
					ConnectionStateChanged(this, new ConnectionStateChangedEventArgs(value));
			}
		}

		/// <summary>
		/// These run when the assembly is registered or unregistered for COM, handing the type to
		/// Register.
		/// </summary>
		[System.Runtime.InteropServices.ComRegisterFunction]
		static void ComRegister(System.Type t) { Register.ComRegister(t); }
		[System.Runtime.InteropServices.ComUnregisterFunction]
		static void ComUnregister(System.Type t) { Register.ComUnregister(t); }
	}
}
