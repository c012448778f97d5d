using System;
using System.Collections.Generic;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// Represents a session between the client and the speakers to broadcast a message.
	/// </summary>
	public class SpeakerSession
	{
		/// <summary>
		/// This is the wait in milliseconds per state change. Connect may wait up to ten times this
		/// value.
		/// </summary>
		private int _connectionTimeout = 10000;
		
		private List<SpeakerDevice> _speakerDeviceList;
		private SpeakerConnectionClient _speakerConnectionClient;
		/// <summary>
		/// This event is shared by Connect, BeginSpeak and EndSpeak. Each one resets it before its
		/// request, and any client state change sets it.
		/// </summary>
		private ManualResetEvent _connectionSignalEvent = new ManualResetEvent(false);

		/// <summary>
		/// These format values are copied to the client only in Connect, so changes take effect at
		/// the next Connect.
		/// </summary>
		private int _audioSamplesPerSecond = 8000;
		private int _audioBitsPerSample = 16;
		private int _audioChannels = 1;
		
		private SystemInfo _systemInfo;
		
		/// <summary>
		/// Connection timeout in miliseconds.
		/// </summary>
		public int ConnectionTimeout
		{
			get
			{
				return _connectionTimeout;
			}
			set
			{
				_connectionTimeout = value;
			}
		}

		/// <summary>
		/// SpeakerDevice list of devices that will receive the message from this session.
		/// </summary>
		public List<SpeakerDevice> SpeakerDeviceList 
		{
			get
			{
				return _speakerDeviceList;
			}
			set
			{
				_speakerDeviceList = value;
			}
		}

		/// <summary>
		/// AudioSamplesPerSecond.
		/// </summary>
		public int AudioSamplePerSecond 
		{
			get
			{
				return _audioSamplesPerSecond;
			}
			set
			{
				_audioSamplesPerSecond = value;
			}
		}
		
		/// <summary>
		/// AudioBitsPerSample.
		/// </summary>
		public int AudioBitsPerSample 
		{
			get
			{
				return _audioBitsPerSample;
			}
			set
			{
				_audioBitsPerSample = value;
			}
		}
		
		/// <summary>
		/// AudioCannels.
		/// </summary>
		public int AudioCannels
		{
			get
			{
				return _audioChannels;
			}
			set
			{
				_audioChannels = value;
			}
		} 

		/// <summary>
		/// Creates an emtpy session.
		/// </summary>
		/// <param name="systemInfo"></param>
		public SpeakerSession(SystemInfo systemInfo)
		{
			_systemInfo = systemInfo;
		}

		/// <summary>
		/// Creates session witha a target speaker device.
		/// </summary>
		/// <param name="systemInfo"></param>
		/// <param name="speakerDevice"></param>
		public SpeakerSession(SystemInfo systemInfo, SpeakerDevice speakerDevice)
		{
			_systemInfo = systemInfo;
			_speakerDeviceList = new List<SpeakerDevice>();
			_speakerDeviceList.Add(speakerDevice);
		}

		/// <summary>
		/// Creates a session with target speaker device list.
		/// </summary>
		/// <param name="systemInfo"></param>
		/// <param name="speakerDeviceList"></param>
		public SpeakerSession(SystemInfo systemInfo, List<SpeakerDevice> speakerDeviceList)
		{
			_systemInfo = systemInfo;
			_speakerDeviceList = speakerDeviceList;
		}

		/// <summary>
		/// Any state change wakes the waiter, and the waiting method then checks the actual state
		/// itself.
		/// </summary>
		private void _speakerConnectionClient_ClientStateEvent(object sender, SpeakerConnectionClient.ClientStateEventArgs e)
		{
			_connectionSignalEvent.Set();
		}

		/// <summary>
		/// Connects the speaker speaker session to the speakers in the speaker device list.
		/// </summary>
		/// <returns></returns>
		public bool Connect()
		{
			// A null list, null system info or empty list fails without creating a client.
			if (_speakerDeviceList == null || _systemInfo == null)
				return false;
			
			if (_speakerDeviceList.Count == 0) 
				return false;

			// The client is created once and reused, so the state handler is attached only once.
			if (_speakerConnectionClient == null)
			{
				_speakerConnectionClient = new SpeakerConnectionClient();
				_speakerConnectionClient.ClientStateEvent += new SpeakerConnectionClient.ClientStateEventHandler(_speakerConnectionClient_ClientStateEvent);
			}
			// cheack devices
			_speakerConnectionClient.ServerIPAddress = _speakerDeviceList[0].HostName;
			_speakerConnectionClient.ServerPort = _speakerDeviceList[0].Port;

			// access token
			_speakerConnectionClient.Token = _systemInfo.Token;

			// Setup client
			_speakerConnectionClient.AudioBitsPerSample = _audioBitsPerSample;
			_speakerConnectionClient.AudioCannels = _audioChannels;
			_speakerConnectionClient.AudioSamplePerSecond = _audioSamplesPerSecond;

			// create device list
			_speakerConnectionClient.DeviceIds = new System.Collections.Generic.List<Guid>();
			// Each kept device Id must parse as a Guid, or Connect throws.
			foreach (SpeakerDevice speakerDevice in _speakerDeviceList)
			{
				//only connect to speakers on the first server, for now.
				if (speakerDevice.HostName == _speakerConnectionClient.ServerIPAddress)
					_speakerConnectionClient.DeviceIds.Add(new Guid(speakerDevice.Id));

			}

			// Connect
			_connectionSignalEvent.Reset();
			// The event is reset before the request, so earlier signals are ignored while a change
			// raised during Connect is kept.
			if (_speakerConnectionClient.Connect() == false) 
				return false;

			int connectionCheckCounter = 0;
			// At most 10 waits are made. At the defaults that is 10 × 10,000 ms = 100 s, and any
			// single timeout returns false.
			while (!_speakerConnectionClient.IsConnected() && (connectionCheckCounter < 10))
			{
				++ connectionCheckCounter;
				try
				{
					// Wait for connection event,
					if (!_connectionSignalEvent.WaitOne(_connectionTimeout)) 
						return false;
				}
				catch (Exception ex)
				{
					Trace.WriteLine("SpeakerConnectionCliet - Connect - failed: " + ex.ToString());
					return false;
				}
                // The event is reset after each wake, so the next WaitOne blocks until a new
                // change arrives.
                _connectionSignalEvent.Reset();
			}
			
			return _speakerConnectionClient.IsConnected();
		}

		/// <summary>
		/// Disconnects the speaker session from all associated speakers.
		/// </summary>
		/// <returns></returns>
		public bool Disconnect()
		{
			if (_speakerConnectionClient == null) 
				return false;
			
			return _speakerConnectionClient.Disconnect();
		}

		/// <summary>
		/// Start the speak sequency in the speakers.
		/// </summary>
		/// <returns></returns>
		public bool BeginSpeak()
		{
			if (_speakerConnectionClient == null) 
				return false;

			if (!_speakerConnectionClient.IsConnected()) 
				return false;

			// If the client is already speaking, the method returns true without sending a new
			// request.
			if (!_speakerConnectionClient.IsSpeaking())
			{
				_connectionSignalEvent.Reset();

				if (!_speakerConnectionClient.BeginSpeak()) 
					return false;

				try
				{
					// Wait for connection event,
					if (! _connectionSignalEvent.WaitOne(_connectionTimeout)) 
						return false;
				}
				catch (Exception ex)
				{
					Trace.WriteLine("SpeakerConnectionCliet - BeginSpeak - failed: " + ex.ToString());
					return false;
				}
			}
            return _speakerConnectionClient.IsSpeaking();
		}

		/// <summary>
		/// End the associated speakers speaking sequency.
		/// </summary>
		/// <returns></returns>
		public bool EndSpeak()
		{
			if (_speakerConnectionClient == null) 
				return false;

			_connectionSignalEvent.Reset(); 

			// Unlike BeginSpeak, this does not check IsConnected first. Success means the client
			// is no longer speaking after one state change.
			if (!_speakerConnectionClient.EndSpeak()) 
				return false;

			try
			{
				// Wait for connection event,
				if (! _connectionSignalEvent.WaitOne(_connectionTimeout)) 
					return false;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("SpeakerConnectionCliet - BeginSpeak - failed: " + ex.ToString());
				return false;
			}

			return !_speakerConnectionClient.IsSpeaking();
		}

		/// <summary>
		/// Speak via associated speakers.
		/// </summary>
		/// <param name="captureData"></param>
		/// <returns></returns>
		public bool Speak(byte[] captureData)
		{
			if (_speakerConnectionClient == null) 
				return false;

			// Data is sent only while the client reports speaking, i.e. after a successful
			// BeginSpeak.
			if (!_speakerConnectionClient.IsSpeaking()) 
				return false;

			return _speakerConnectionClient.Speak(captureData);
		}
	}
}
