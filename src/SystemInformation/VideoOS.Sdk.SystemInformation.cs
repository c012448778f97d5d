using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

using VideoOS.Common.Proxy.Server;

using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.SystemInformation
{
	#region SpeakerConnectionClient Class
	/// <summary>
	/// This class implements client side communications over a socket to the outgoing audio service.
	/// It is a stateful class and is designed for use in 
	/// applications that do not require a user interface. Its use is typically when only a connect, 
	/// initialize, speak, and disconnect will occur over the socket.
	/// </summary>
	public class SpeakerConnectionClient
	{
		#region class members
		/// <summary>
		/// Object which manages the conversion between byte[] and char[] for the selected encoding
		/// </summary>
		Decoder _decoder;
		/// <summary>
		/// The samples per second to be played
		/// </summary>
		int _audioSamplesPerSecond = 8000;
		/// <summary>
		/// The bits per sample to be played
		/// </summary>
		int _audioBitsPerSample = 16;
		/// <summary>
		/// The audio channels to be played.
		/// </summary>
		int _audioChannels = 1;

		/// <summary>
		/// Encoding type used in transmitting socket messages.
		/// </summary>
		Encoding _encoding = Encoding.UTF8;
		#endregion

		#region Constructors/Destructors

		public SpeakerConnectionClient()
		{
			_decoder = _encoding.GetDecoder();
			_failedDeviceIds = new List<Guid>();
		}//endconstructor

		~SpeakerConnectionClient()
		{
		}//enddestructor

		#endregion Constructors/Destructors

		#region Events

		/// <summary>
		/// This event fires when a the state of the client changes to the socket at the low level.
		/// States include inactive, connected, disconnected, and uninitialized.
		/// Descriptive level; see ClientStateEventArgs.
		/// </summary>
		public delegate void ClientStateEventHandler(object sender, ClientStateEventArgs e);
		/// <summary>
		/// Delegate for handling an event for state changes of the client speak logic so a multi-threadsafe context.
		/// </summary>
		public event ClientStateEventHandler ClientStateEvent
		{
			// Synchronized locks on this instance, so add and remove are serialized against each
			// other.
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				_clientStateEventHandler += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				_clientStateEventHandler -= value;
			}
		} // event listener

		/// <summary>
		/// Event class for the ClientStateEvent.
		/// </summary>
		public class ClientStateEventArgs : EventArgs
		{
			protected ClientState _clientState;
			protected string _errorMessage;
			protected ArrayList _failedDevices;

			/// <summary>
			/// Preferred constructor for the ClientStateEventArgs class.
			/// </summary>
			/// <param name="clientState"></param>
			/// <param name="errorMessage"></param>
			/// <param name="failedDevices"></param>
			public ClientStateEventArgs(ClientState clientState, string errorMessage, ArrayList failedDevices)
			{
				// failedDevices is null except on error events raised from responses, where it
				// holds the device list the server sent, if any.
				_clientState = clientState;
				_errorMessage = errorMessage;
				_failedDevices = failedDevices;
			}//endmethod
			public virtual ClientState ClientState
			{
				get { return _clientState; }
				set { _clientState = value; }
			}//endproperty
			public virtual string ErrorMessage
			{
				get { return _errorMessage; }
				set { _errorMessage = value; }
			}//endproperty
			public virtual ArrayList FailedDevices
			{
				get { return _failedDevices; }
				set { _failedDevices = value; }
			}//endproperty
		}//endclass

		protected virtual void FireClientStateEvent(ClientState clientState, string ErrorMessage, ArrayList failedDevices)
		{
			// Events are suppressed once stopping has begun. Handlers run on whichever thread
			// fires the event, for responses the worker thread.
			if (_clientStateEventHandler != null && !_stopped)
			{
				_clientStateEventHandler(this, new ClientStateEventArgs(clientState, ErrorMessage, failedDevices));
			}
		}//endmethod

		#endregion //events

		#region Public Methods
		/// <summary>
		/// Gets / sets the samples per second for the audio data.
		/// </summary>
		/// <value>
		/// The samples per second.
		/// </value>
		public int AudioSamplePerSecond
		{
			get
			{
				lock (_lockObject)
					return _audioSamplesPerSecond;
			}
			set
			{
				lock (_lockObject)
					_audioSamplesPerSecond = value;
			}
		}
		/// <summary>
		/// Gets / sets the bits per sample for the audio data.
		/// </summary>
		public int AudioBitsPerSample
		{
			get
			{
				lock (_lockObject)
					return _audioBitsPerSample;
			}
			set
			{
				lock (_lockObject)
					_audioBitsPerSample = value;
			}
		}
		/// <summary>
		/// Gets / sets the audio channels for the audio data.
		/// </summary>
		public int AudioCannels
		{
			get
			{
				lock (_lockObject)
					return _audioChannels;
			}
			set
			{
				lock (_lockObject)
					_audioChannels = value;
			}
		}

		/// <summary>
		/// Gets / Sets the IP address or resolvable Domain Name of the server hosting the incoming audio service.
		/// </summary>
		public string ServerIPAddress
		{
			get
			{
				lock (_lockObject)
					return _serverIPAddress;
			}
			set
			{
				lock (_lockObject)
					_serverIPAddress = value;
			}
		}
		/// <summary>
		/// Gets / Sets the port for the incoming audio service.
		/// </summary>
		public int ServerPort
		{
			get
			{
				lock (_lockObject)
					return _serverPort;
			}
			set
			{
				lock (_lockObject)
					_serverPort = value;
			}
		}
		/// <summary>
		/// List of device ids to speak on
		/// </summary>
		public List<Guid> DeviceIds
		{
			get
			{
				lock (_lockObject)
					return _deviceIds;
			}
			set
			{
				lock (_lockObject)
					_deviceIds = value;
			}
		}
		/// <summary>
		/// Gets the device ids that failed - could not be initialized, could not be started,... the device may have lost data access during the communications
		/// </summary>
		public List<Guid> FailedDeviceIds
		{
			get
			{
				lock (_lockObject)
					return _failedDeviceIds;
			}
			set
			{
				lock (_lockObject)
					_failedDeviceIds = value;
			}
		}
		/// <summary>
		/// Gets / Sets the security token to connect to the server.
		/// </summary>
		public string Token
		{
			get
			{
				lock (_lockObject)
					return _token;
			}
			set
			{
				lock (_lockObject)
					_token = value;
			}
		}
		/// <summary>
		/// Returns the current client state.
		/// </summary>
		public ClientState ClientState
		{
			get
			{
				lock (_lockObject)
					return _clientState;
			}
		}
		/// <summary>
		/// Begins the communications thread.
		/// </summary>
		public bool Connect()
		{
			// Connect only queues the connect request. Whether the server handshake succeeds is
			// reported later through ClientStateEvent.
			if (!StartThread())
				return false;

			// ConnectDevices requires the Disconnected state. If it refuses, the thread just
			// started is stopped again.
			if (!ConnectDevices())
			{
				StopThread();
				return false;
			}

			return true;
		}//endmethod

		/// <summary>
		/// Uninitializes the device, and stops the communications thread.
		/// </summary>
		public bool Disconnect()
		{
			// Reset before queuing, so a Set left over from an earlier disconnect cannot release
			// the wait early.
			_disconnectEvent.Reset();
			UninitializeDevices();
			// Waits at most _disconnectTimeout (1000 ms) for the uninitialize reply. The thread is
			// stopped whether or not the reply came.
			_disconnectEvent.WaitOne(_disconnectTimeout);

			if (!StopThread())
				return false;

			return true;
		}//endmethod

		/// <summary>
		/// Returns true if connected, and ready to speak
		/// </summary>
		public bool IsConnected()
		{
			// Every state from Initialized through EndingSpeak counts as connected.
			if (_clientState == ClientState.Initialized ||
				_clientState == ClientState.BeginningSpeak ||
				_clientState == ClientState.Speaking ||
				_clientState == ClientState.EndingSpeak  )
				return true;
			return false;
		}
		/// <summary>
		/// Sends a request to the server to begin to speak identified by the End speak function.
		/// </summary>
		public bool BeginSpeak()
		{
			if (_clientState != ClientState.Initialized)
			{
				Trace.WriteLine("OutgoingAudioSocket - BeginSpeak - Not in a state for BeginSpeak.");
				return false;
			}

			// Sequence numbers restart at 1 for each speak session and rise by one per Speak
			// chunk.
			_seqNumber = 1;
			//Use all the device ids that are not in the failed list
			ArrayList deviceIds = new ArrayList();
			// Devices that failed earlier are left out of the speak request. The initialize
			// request still lists all DeviceIds.
			foreach (Guid id in _deviceIds)
			{
				if(!_failedDeviceIds.Contains(id))
					deviceIds.Add(id);
			}

			byte[] message = OutgoingAudioServerMessages.BuildBeginSpeakRequest(
				++_requestId, "speak", deviceIds, true);

			_clientState = ClientState.BeginningSpeak;
			QueueOutputMessage(message);

			return true;
		}//endmethod

		/// <summary>
		/// Sends a request to the server to end speaking identified by the Begin Speak function.
		/// </summary>
		public bool EndSpeak()
		{
			if (_clientState != ClientState.Speaking)
			{
				Trace.WriteLine("OutgoingAudioSocket - EndSpeak - Not in a state for EndSpeak.");
				return false;
			}

			byte[] message = OutgoingAudioServerMessages.BuildEndSpeakRequest(++_requestId);

			_clientState = ClientState.EndingSpeak;
			QueueOutputMessage(message);

			return true;
		}//endmethod
		/// <summary>
		/// Returns true if the client is begining to speak or speaking state.
		/// </summary>
		public bool IsSpeaking()
		{
			if (_clientState == ClientState.BeginningSpeak ||
				_clientState == ClientState.Speaking)
				return true;

			return false;
		}

		/// <summary>
		/// Sends captured audio data to the server.
		/// </summary>
		/// <param name="captureData"></param>
		public bool Speak(byte[] captureData)
		{
			if (_clientState == ClientState.Speaking)
			{
				// Each chunk carries the audio format that is current at the time of the call.
				byte[] message = OutgoingAudioServerMessages.BuildSpeakRequest(++_requestId, _seqNumber++, captureData,
					_audioChannels, _audioBitsPerSample, _audioSamplesPerSecond);

				QueueOutputMessage(message);

				return true;
			}//endif
			return false;
		}//endmethod

		#endregion Public Methods

		#region Thread and Socket Methods
		private bool StartThread()
		{
			// Preconditions: the device list is set, the token and server address are non-empty,
			// and a port is set, -1 being the unset default.
			if (DeviceIds == null)
				return false;
			if (Token.Length == 0)
				return false;
			if (ServerIPAddress.Length == 0)
				return false;
			if (ServerPort == -1)
				return false;

			// Only one worker thread per instance; Connect on a running client throws here.
			if (_processingThread != null)
				throw new Exception("Processing thread is already started.");

			_stopped = false;
			_processingThread = new Thread(new ThreadStart(ThreadFunction));
			_processingThread.IsBackground = true;
			_processingThread.Name = "OutgoingAudioSocket-WorkThread";
			_processingThread.Start();
			return true;
		}//endmethod

		private bool StopThread()
		{
			// The worker exits only once the output queue is empty, so already queued messages
			// such as uninitialize still go out. The join waits at most 500 ms.
			_stopped = true;
			if (_processingThread != null)
				_processingThread.Join(500);

			// Cleared even if the join timed out, so that StartThread can start a new thread.
			_processingThread = null;
			return true;
		}//endmethod

		/// <summary>
		/// The worker thread function for incoming client requests
		/// </summary>
		private void ThreadFunction()
		{
			bool socketConnected = ConnectSocket();

			// The loop still runs after a failed socket connect, so the thread ends the same way,
			// through StopThread.
			if (!socketConnected)
			{
				_clientState = ClientState.ErrorDetected;
				FireClientStateEvent(_clientState, "Not able to connect to socket.", null);
			}

			while (true)
			{
				// Each pass sends at most one queued message and then reads. With the 20 ms sleep,
				// the queue drains at no more than about 50 messages per second.
				if (_stopped && EmptyQueue())
					break;
				ProcessOutput();
				ProcessInput();
				Thread.Sleep(20);
			}
			DisconnectSocket();
		}//endmethod

		private void ProcessOutput()
		{
			byte[] messageToSend = null;

			lock (_outputMessageQueue)
			{
				if(_outputMessageQueue.Count>0)
					messageToSend = _outputMessageQueue.Dequeue() as byte[];
			}
			if (messageToSend != null)
				Send(messageToSend);
		}

		private void ProcessInput()
		{
			int rc = Receive();
			// -1 means the socket polled readable with no data available. The event is raised only
			// on the first change into ErrorDetected, not on every later pass.
			if (rc == -1 && _clientState != ClientState.ErrorDetected)
			{
				_clientState = ClientState.ErrorDetected;
				FireClientStateEvent(_clientState, "Network connection has been closed, reset, or terminated", null);
			}

			if (_inputPos > 0)
				HandleResponse();
		}

		private bool EmptyQueue()
		{
			bool empty = false;
			lock (_outputMessageQueue)
			{
				if (_outputMessageQueue.Count == 0)
					empty = true;
			}
			return empty;
		}

		private int ReadResponse(out int requestId, out string methodCall, out ArrayList guids)
		{
			requestId = -1;
			methodCall = string.Empty;
			guids = null;

			int returnCode = -1;
			int pos;
			string responseLine = ReadResponseLine();
			if (responseLine == null)
				return returnCode;
			// The status line is split into at most three parts so that a reason phrase with
			// spaces stays whole. The code is the second part, e.g. "X 200 OK" gives 200.
			string[] parts = responseLine.Split(new char[] { ' ' }, 3);
			if (parts.Length != 3)
			{
				Trace.WriteLine("OutgoingAudioSocket - Response - ReturnCode: " + returnCode.ToString());
				return returnCode;
			}

			string codeResponse = parts[1];
			try
			{
				returnCode = Convert.ToInt32(codeResponse);
			}
			catch
			{
				Trace.WriteLine("OutgoingAudioSocket - Response - ReturnCode: " + returnCode.ToString());
				return returnCode;
			}
			switch (returnCode)
			{
				//Known response codes
				case 200:
				case 401:
				case 404:
				case 409:
				case 500:
					StringDictionary headerFields = new StringDictionary();
					bool headerEnd = false;
					// Headers end at the first empty line. At most 1000 lines are read, so a
					// stream without that blank line cannot hold the loop forever.
					for (int count = 1000; !headerEnd && count > 0; count--)
					{
						responseLine = ReadResponseLine();
						if (responseLine == null)
							return -1;
						if (responseLine.Length == 0)
							headerEnd = true;
						else
						{
							pos = responseLine.IndexOf(":");
							if (pos != -1)
							{
								string name = responseLine.Substring(0, pos).ToLower(CultureInfo.InvariantCulture);
								string valueString = responseLine.Substring(pos + 1).Trim();
								headerFields[name] = valueString;
							}
						}
					}
					// StringDictionary keys ignore case, so this finds the lowered name stored
					// above. A missing header gives null, which Convert.ToInt32 turns into 0,
					// meaning no body.
					int contentLength = Convert.ToInt32(headerFields["Content-Length"]);
					if (contentLength > 0)
					{
						// The whole body has to sit in the input buffer before it is copied out,
						// so a body longer than the buffer could never complete.
						if (contentLength > _inputBuffer.Length)
						{
							Trace.WriteLine("OutgoingAudioSocket - Response - Content-Length exceeds input buffer: " + contentLength.ToString());
							return -1;
						}
						byte[] response = ReadResponseContent(contentLength);
						if (response == null)
						{
							Trace.WriteLine("OutgoingAudioSocket - Response - Incomplete content received.");
							return -1;
						}
						char[] contentData = _encoding.GetChars(response, 0, contentLength);
						string xmlContentData = new string(contentData);
						OutgoingAudioServerMessages.ReadResponseXml(xmlContentData, out guids);
					}

					// Missing headers give request id 0 and a null method name. A null name
					// matches no case in HandleResponse and is only traced.
					requestId = Convert.ToInt32(headerFields["X-RequestId"]);
					methodCall = headerFields["X-MethodName"];

					return returnCode;
				default:
					//clean out response message
					Trace.WriteLine("OutgoingAudioSocket - Response - ReturnCode: " + returnCode.ToString());
					// Only lines up to the first empty line are discarded here. A body, if any,
					// stays in the buffer.
					do
					{
						responseLine = ReadResponseLine();
					} while (responseLine != null && responseLine.Length > 0);
					return returnCode;
			}

		}//endmethod

		/// <summary>
		/// Reads up to a CRLF from the input buffer. 
		/// Purges the CRLF from the input buffer. Data after the CRLF is copied to the 
		/// beginning of the input buffer.<br />
		/// InputPos is adjusted based on the amount removed from the buffer.
		/// Returns null, leaving the buffer as it is, when no CRLF has arrived.
		/// </summary>
		private string ReadResponseLine()
		{
			// Scans the buffered bytes for a CRLF. When none is there it pulls more from the
			// socket and scans again, giving up after 1000 tries about 1 ms apart. A line that
			// never completes therefore costs a little over a second before null is returned.
			int pos = 0;
			int loopCount = 1000;
			bool CRLF = false;
			while (!CRLF && loopCount > 0)
			{
				pos = 0;
				while (pos + 1 < _inputPos)
				{
					if (_inputBuffer[pos] == 0x0D && _inputBuffer[pos + 1] == 0x0A)
					{
						CRLF = true;
						break;
					}
					pos++;
				}
				if (!CRLF)
				{
					Receive();
					Thread.Sleep(1);
					loopCount--;
				}
			}
			if (!CRLF)
				return null;
			char[] contentData = _encoding.GetChars(_inputBuffer, 0, pos);
			string responseLine = new string(contentData);
			// Moves whatever follows the CRLF to the front of the buffer. With 10 bytes buffered
			// and the CR at index 4, four bytes move to index 0 and _inputPos becomes 4.
			Buffer.BlockCopy(_inputBuffer, pos + 2, _inputBuffer, 0, _inputPos - pos - 2);
			_inputPos -= (pos + 2);
			return responseLine;
		}//endmethod

		private byte[] ReadResponseContent(int contentLength)
		{
			byte[] contentData = new byte[contentLength];

			// Unlike line reading, this spins without sleeping. Up to 10000 receive attempts are
			// made before null is returned.
			int loopCount = 10000;
			do
			{
				Receive();
				loopCount--;
			} while (_inputPos < contentLength && loopCount > 0);

			if (_inputPos < contentLength)
				return null;

			Buffer.BlockCopy(_inputBuffer, 0, contentData, 0, contentLength);

			// Removes the body from the buffer and moves any following bytes, such as the next
			// response, to the front.
			Buffer.BlockCopy(_inputBuffer, contentLength, _inputBuffer, 0, _inputPos - contentLength);
			_inputPos -= contentLength;

			return contentData;
		}

		private void HandleResponse()
		{
			int requestId = -1;
			string methodCall = "";
			ArrayList guids = null;
			bool deviceFailedButRecoverable = false;
			int returnCode = ReadResponse(out requestId, out methodCall, out guids);
			// A 409 is the only non-200 code that can continue: the listed devices are marked
			// failed and the response is still handled by method name. Any other code, including
			// -1 from a failed read, moves the client to ErrorDetected.
			if (returnCode != 200)
			{
				Trace.WriteLine("OutgoingAudioSocket - Error code received:" + returnCode.ToString());
				//Stop communicating to devices we were denied to communicate to...
				if (returnCode == 409)
				{
					foreach (Guid guid in guids)
					{
						if (!_failedDeviceIds.Contains(guid))
						{
							_failedDeviceIds.Add(guid);
							// Set only when a device is newly added, so a repeated 409 for the
							// same devices raises no further event.
							deviceFailedButRecoverable = true;
							Trace.WriteLine("OutgoingAudioSocket - failed device: " + guid.ToString());
						}
					}
					// Equal counts are taken to mean every requested device has failed, which ends
					// the session in ErrorDetected.
					if (_failedDeviceIds.Count == _deviceIds.Count)
					{
						_clientState = ClientState.ErrorDetected;
						FireClientStateEvent(_clientState, "Error code:" + returnCode.ToString(), guids);
						return;
					}
				}
				else
				{
					_clientState = ClientState.ErrorDetected;
					FireClientStateEvent(_clientState, "Error code:" + returnCode.ToString(), guids);
					return;
				}

			}
			switch (methodCall)
			{
				case "connect":
					if (_clientState == ClientState.Connecting)
					{
						_clientState = ClientState.Connected;
						FireClientStateEvent(_clientState, "", null); 
						// A successful connect chains straight into initialize; the caller never
						// requests it.
						InitializeDevices();
					}
					else
					{
						Trace.WriteLine("OutgoingAudioSocket - Unexpected 'connect' response received.");
						_clientState = ClientState.ErrorDetected;
						FireClientStateEvent(_clientState, "Unexpected 'connect' response received.", null); 
					}
					break;
				case "initialize":
					if (_clientState == ClientState.Initializing)
					{
						_clientState = ClientState.Initialized;
						FireClientStateEvent(_clientState, "", null);
					}
					else
					{
						Trace.WriteLine("OutgoingAudioSocket - Unexpected 'initialize' response received.");
						_clientState = ClientState.ErrorDetected;
						FireClientStateEvent(_clientState, "Unexpected 'initialize' response received.", null); 
					}
					break;
				case "beginspeak":
					if (_clientState == ClientState.BeginningSpeak)
					{
						_clientState = ClientState.Speaking;
						FireClientStateEvent(_clientState, "", null); 
					}
					else
					{
						Trace.WriteLine("OutgoingAudioSocket - Unexpected 'beginspeak' response received.");
						_clientState = ClientState.ErrorDetected;
						FireClientStateEvent(_clientState, "Unexpected 'beginspeak' response received.", null); 
					}
					break;
				case "speak":
					// A speak reply changes no state. An event is raised only when the reply
					// reported a newly failed device, so listeners can read FailedDeviceIds again.
					if (deviceFailedButRecoverable)
					{
						FireClientStateEvent(_clientState, "", null); 
					}
					break;
				case "endspeak":
					if (_clientState == ClientState.EndingSpeak)
					{
						_clientState = ClientState.Initialized;
						FireClientStateEvent(_clientState, "", null); 
					}
					else
					{
						Trace.WriteLine("OutgoingAudioSocket - Unexpected 'endspeak' response received." + _clientState.ToString());
						_clientState = ClientState.ErrorDetected;
						FireClientStateEvent(_clientState, "Unexpected 'endspeak' response received.", null); 
					}
					break;
				case "uninitialize":
					if (_clientState == ClientState.UnInitializing)
					{
						_clientState = ClientState.Disconnected;
						FireClientStateEvent(_clientState, "", null); 
						// Releases the wait in Disconnect before its timeout runs out.
						_disconnectEvent.Set();
					}
					else
					{
						Trace.WriteLine("OutgoingAudioSocket - Unexpected 'uninitialize' response received." + _clientState.ToString());
						_clientState = ClientState.ErrorDetected;
						FireClientStateEvent(_clientState, "Unexpected 'uninitialize' response received.", null); 
					}
					break;
				default:
					Trace.WriteLine("OutgoingAudioSocket - Unknown response received:" + methodCall);
					break;
			}
		}

		#endregion
		#region Socket Operations

		private bool ConnectSocket()
		{
			IPAddress ipaddress = null;
			try
			{
				IPAddress[] addresses = Dns.GetHostAddresses(ServerIPAddress);
				bool found = false;
				foreach (IPAddress address in addresses)
				{
					// IPv4 addresses are preferred; otherwise the first address returned is used.
					if (address.AddressFamily == AddressFamily.InterNetwork)
					{
						ipaddress = address;
						found = true;
						break;
					}
				}
				if( !found && addresses.Length >0 )
					ipaddress = addresses[0];
			}
			catch (Exception ex)
			{
				Trace.WriteLine("OutgoingAudioSocket - GetHostEntry.Exception: " + ex.Message);
			}
			if (ipaddress == null)
				return false;

			_endPoint = new IPEndPoint(ipaddress, ServerPort);
			_serverSocket = new Socket(_endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				_serverSocket.Connect(_endPoint);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("OutgoingAudioSocket - ConnectSocket.Exception: " + ex.Message);
				return false;
			}
			if (!_serverSocket.Connected)
			{
				Trace.WriteLine("OutgoingAudioSocket - Connect.Could not connect to server.");
				return false;
			}
			return true;

		}//endmethod

		private bool DisconnectSocket()
		{
			try
			{
				if (_serverSocket.Connected)
				{
					_serverSocket.Disconnect(false);
				}
				_serverSocket.Close();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("OutgoingAudioSocket - Disconnect.Exception: " + ex.Message);
				return false;
			}
			return true;
		}

		private bool ConnectDevices()
		{
			if (_clientState != ClientState.Disconnected)
			{
				Trace.WriteLine("OutgoingAudioSocket - ConnectDevices - Not in a state for Connect.");
				return false;
			}

			byte[] message = OutgoingAudioServerMessages.BuildConnectRequest(++_requestId, Token);

			_clientState = ClientState.Connecting;
			QueueOutputMessage(message);

			return true;
		}//endmethod

		private bool InitializeDevices()
		{
			if (_clientState != ClientState.Connected)
			{
				Trace.WriteLine("OutgoingAudioSocket - initializeDevices - Not in a state for Initialize.");
				return false;
			}

			byte[] message = OutgoingAudioServerMessages.BuildInitializeRequest(++_requestId, "speak", DeviceIds);

			_clientState = ClientState.Initializing;
			QueueOutputMessage(message);

			return true;
		}//endmethod

		private bool UninitializeDevices()
		{
			byte[] message = OutgoingAudioServerMessages.BuildUninitializeRequest(++_requestId);
			_clientState = ClientState.UnInitializing;
			QueueOutputMessage(message);
			return true;
		}//endmethod


		/// <summary>
		/// Queues a message for transmission by the worker thread.
		/// </summary>
		/// <param name="message"></param>
		private void QueueOutputMessage(byte[] message)
		{
			// Once stopping has begun, new messages are dropped rather than queued, which lets the
			// worker's drain loop finish.
			if (_stopped)
				return;
			lock (_outputMessageQueue)
			{
				_outputMessageQueue.Enqueue(message);
			}
		}

		/// <summary>
		/// Transmit data to the connected server.
		/// </summary>
		private int Send(byte[] message)
		{
			//message is buffer
			try
			{
				int sent = 0;
				if (_serverSocket != null)
					sent = _serverSocket.Send(message, message.Length, SocketFlags.None);
				if (sent != message.Length)
				{
					Trace.WriteLine("OutgoingAudioSocket - Only sending [" + sent + "] out of [" + message.Length + "] characters");
				}
			}
			catch (SocketException socketEx)
			{
				return socketEx.ErrorCode;
			}

			return 0;
		}

		/// <summary>
		/// Reads available data from the socket into the input buffer.
		/// </summary>
		private int Receive()
		{
			int bytesRead = 0;
			if (_serverSocket != null && _serverSocket.Poll(1, SelectMode.SelectRead))
			{
				if (_serverSocket.Available > 0)
				{
					try
					{
						// Appends after the bytes already buffered. When the buffer is full, the
						// size passed is 0.
						bytesRead = _serverSocket.Receive(_inputBuffer, _inputPos, _inputBuffer.Length - _inputPos, SocketFlags.Partial);
						_inputPos += bytesRead;
					}
					catch (SocketException socketEx)
					{
						Trace.WriteLine("OutgoingAudioSocket - Receive. Exception: " + socketEx.Message);
					}

				}
				else
				{
					// Readable with zero bytes available is how a connection closed or reset by
					// the peer shows up.
					return -1;
				}
			}
			return bytesRead;
		}
		#endregion
		#region Class members
		private volatile bool _stopped = false;

		private Thread _processingThread;

		private List<Guid> _deviceIds;
		private List<Guid> _failedDeviceIds;
		private string _token;

		/// <summary>
		/// Pre-incremented on use, so the first request sent carries id 2.
		/// </summary>
		private int _requestId = 1;
		private int _seqNumber = 1;

		private ManualResetEvent _disconnectEvent = new ManualResetEvent(false);
		private int _disconnectTimeout = 1000;

		private string _serverIPAddress = string.Empty;
		private int _serverPort = -1;

		internal IPEndPoint _endPoint;

		internal Socket _serverSocket;
		private ClientState _clientState = ClientState.Disconnected;

		/// <summary>
		/// Bounds both a single response line and a response body.
		/// </summary>
		private byte[] _inputBuffer = new byte[5000];
		private int _inputPos;
		private Queue _outputMessageQueue = new Queue();
		private object _lockObject = new Object();
		private ClientStateEventHandler _clientStateEventHandler;
		#endregion // class members

	}//endclass
	#endregion SpeakerConnectionClient Class

	#region Class Sequence
	/// <summary>
	/// Describes an archive recording sequence
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[GuidAttribute("18CD36A9-8084-4b7b-B889-E449C7099BCB")]
	public class Sequence : ISequence
	{
		#region member variables
		private DateTime _timeBegin;
		private DateTime _timeTrigged;
		private DateTime _timeEnd;
		#endregion //member variables

		#region constructors
		internal Sequence()
		{ }

		internal Sequence(DateTime begin, DateTime trigger, DateTime end)
		{
			_timeBegin = begin;
			_timeTrigged = trigger;
			_timeEnd = end;
			// UTC values are converted to local time. Local and Unspecified values are kept as
			// given.
			if (_timeBegin.Kind == DateTimeKind.Utc) _timeBegin = _timeBegin.ToLocalTime();
			if (_timeTrigged.Kind == DateTimeKind.Utc) _timeTrigged = _timeTrigged.ToLocalTime();
			if (_timeEnd.Kind == DateTimeKind.Utc) _timeEnd = _timeEnd.ToLocalTime();
		}

		#endregion //constructors

		#region public properties
		/// <summary>
		/// Date time of sequence beginning
		/// </summary>
		public DateTime BeginTime
		{
			get { return _timeBegin; }
		}
		/// <summary>
		/// Date time of sequence trigger
		/// </summary>
		public DateTime TriggerTime
		{
			get { return _timeTrigged; }
		}
		/// <summary>
		/// Date time of sequence end
		/// </summary>
		public DateTime EndTime
		{
			get { return _timeEnd; }
		}
		#endregion //public properties

	}

	#endregion //class Sequence

	#region Class PresetCollection
	/// <summary>
	/// Maintains a collection of PTZ camera presets, and provides an indexer to retrieve by name of preset.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
    [GuidAttribute("25413825-2AA2-437E-8662-0508B315AE16")]
    public class PresetCollection : IPresetCollection, IList<Preset>
	{
		#region Class members
		private SystemInfo _systemInfo;
		private List<Preset> _list = new List<Preset>();
		private Dictionary<string, Preset> _names = new Dictionary<string,Preset>();
		#endregion
		#region Constructor methods
		internal PresetCollection(SystemInfo systemInfo)
		{
			_systemInfo = systemInfo;
		}
		internal PresetCollection(SystemInfo systemInfo, XmlElement node)
			: this(systemInfo)
		{
			// Selects preset elements under any presets element at any depth below node.
			XmlNodeList nodeList = node.SelectNodes(".//presets/preset");
			foreach (XmlElement item in nodeList)
			{
				Preset p = new Preset(_systemInfo, item);
				// A later preset with the same FullName replaces the earlier one in the list, and
				// the new one goes to the end.
				if (_names.ContainsKey(p.FullName))
				{
					this._list.Remove(_names[p.FullName]);
				}
				this._list.Add(p);
				this._names[p.FullName] = p;
				// Each preset is reachable by both FullName and Name. When two presets share a
				// Name, the last one added wins.
				this._names[p.Name] = p;
			}
		}

		internal PresetCollection(SystemInfo systemInfo, CameraInfo cameraInfo, RecorderInfo recorderInfo)
			: this(systemInfo)
		{
			// A camera without presets yields an empty collection.
			if (cameraInfo.PtzSettings.Presets != null)
				foreach (PresetInfo pi in cameraInfo.PtzSettings.Presets)
				{
					Preset preset = new Preset(_systemInfo, pi, cameraInfo, recorderInfo);
					if (_names.ContainsKey(preset.FullName))
					{
						this._list.Remove(_names[preset.FullName]);
					}
					this._list.Add(preset);
					this._names[preset.FullName] = preset;
					this._names[preset.Name] = preset;
				}
		}

		#endregion
		#region IList<Preset> implementation

		/// <summary>
		/// Returns the index of the preset in the collection.
		/// </summary>
		/// <param name="item">Preset to look for</param>
		/// <returns>Index of the preset, or -1 if not present</returns>
		public int IndexOf(Preset item)
		{
			return this._list.IndexOf(item);
		}

		/// <summary>
		/// The collection is read-only; every mutator throws NotSupportedException.
		/// </summary>
		void IList<Preset>.Insert(int index, Preset item)
		{
			throw new NotSupportedException();
		}

		void IList<Preset>.RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Collection indexer, returns preset by index value.
		/// </summary>
		/// <param name="index">Index 0..Count</param>
		/// <returns><see cref="Preset"/></returns>
		/// <exception cref="ArgumentOutOfRangeException"/>
		public Preset this[int index]
		{
			get
			{
				return this._list[index];
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Collection indexer, returns preset by preset name
		/// </summary>
		/// <param name="index">preset name</param>
		/// <returns><see cref="Preset"/></returns>
		/// <exception cref="KeyNotFoundException"/>
		public Preset this[string index]
		{
			get
			{
				return this._names[index];
			}
		}

		void ICollection<Preset>.Add(Preset item)
		{
			throw new NotSupportedException();
		}

		void ICollection<Preset>.Clear()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns true if the item is present in the collection.
		/// </summary>
		/// <param name="item"></param>
		public bool Contains(Preset item)
		{
			return this._list.Contains(item);
		}

		/// <summary>
		/// Returns true if a preset item with the specified name is present in the collection.
		/// </summary>
		/// <param name="item"></param>
		public bool Contains(string item)
		{
			return this._names.ContainsKey(item);
		}

		void ICollection<Preset>.CopyTo(Preset[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}
		/// <summary>
		/// Gets the number of presets in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return this._list.Count;
			}
		}

		bool ICollection<Preset>.IsReadOnly
		{
			get { return true; }
		}

		bool ICollection<Preset>.Remove(Preset item)
		{
			throw new NotSupportedException();
		}

		public IEnumerator<Preset> GetEnumerator()
		{
			return this._list.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this._list.GetEnumerator();
		}

		#endregion

	}
	#endregion // PresetCollection

}
