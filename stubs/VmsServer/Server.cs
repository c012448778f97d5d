// Stand-in for the VMS management server and its recording servers, for runs and tests of the
// library on this machine. One TCP port on 127.0.0.1 answers HTTP: the management and recording
// command services as SOAP, the system-information XML, and the outgoing audio requests of the
// speakers. It reads the sample system from a file anew for each request that needs it, keeps
// tokens, event occurrences, output states, preset moves, camera statistics and speak sessions, and
// prints each request it served. It also prints the generic events it receives over UDP and TCP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation;
using VideoOS.Sdk.SystemInformation.RecorderServices;

namespace VmsServer
{
	public class Server
	{
		private const string Ns = "http://videoos.net/2/XProtectCSServerCommand";
		private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		private const int DefaultTriggerSeconds = 3;

		private readonly int _requestedPort;
		private readonly bool _corporate;
		private readonly string _user;
		private readonly string _password;
		private readonly string _file;
		private readonly TextWriter _log;
		private readonly object _lock = new object();
		private readonly DateTime _started = DateTime.UtcNow;
		private TcpListener _listener;
		private TcpListener _genericTcpListener;
		private UdpClient _genericUdpClient;

		private readonly HashSet<string> _tokens = new HashSet<string>();
		private readonly List<KeyValuePair<Guid, DateTime>> _occurrences = new List<KeyValuePair<Guid, DateTime>>();
		private readonly Dictionary<Guid, DateTime> _outputsOnUntil = new Dictionary<Guid, DateTime>();
		private readonly Dictionary<Guid, DateTime> _statisticsSince = new Dictionary<Guid, DateTime>();
		private readonly Dictionary<string, XmlSerializer> _serializers = new Dictionary<string, XmlSerializer>();

		public Server(int port, bool corporate, string user, string password, string file, TextWriter log)
		{
			_requestedPort = port;
			_corporate = corporate;
			_user = user;
			_password = password;
			_file = file;
			_log = TextWriter.Synchronized(log);
		}

		/// <summary>
		/// The port the server listens on; a requested port 0 is chosen by the system.
		/// </summary>
		public int Port
		{
			get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			_listener = new TcpListener(IPAddress.Loopback, _requestedPort);
			_listener.Start();
			Print("VMS stand-in ({0}) listening on 127.0.0.1:{1}", _corporate ? "corporate" : "standard", Port);
			Background(delegate
			{
				while (true)
				{
					TcpClient client = _listener.AcceptTcpClient();
					Background(delegate { Serve(client); });
				}
			});
		}

		public void Stop()
		{
			_listener.Stop();
			if (_genericTcpListener != null)
				_genericTcpListener.Stop();
			if (_genericUdpClient != null)
				_genericUdpClient.Close();
		}

		#region Generic events
		/// <summary>
		/// Listens for generic events on a UDP and a TCP port of 127.0.0.1; a TCP sender is answered.
		/// </summary>
		public void StartGenericEventListeners(int udpPort, int tcpPort)
		{
			_genericUdpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
			_genericTcpListener = new TcpListener(IPAddress.Loopback, tcpPort);
			_genericTcpListener.Start();
			Print("Generic events on UDP 127.0.0.1:{0} and TCP 127.0.0.1:{1}", udpPort, tcpPort);
			Background(delegate
			{
				while (true)
				{
					IPEndPoint sender = null;
					byte[] data = _genericUdpClient.Receive(ref sender);
					Print("Generic event (UDP): {0}", Encoding.ASCII.GetString(data));
				}
			});
			Background(delegate
			{
				while (true)
				{
					using (TcpClient client = _genericTcpListener.AcceptTcpClient())
					{
						NetworkStream stream = client.GetStream();
						MemoryStream text = new MemoryStream();
						byte[] buffer = new byte[4096];
						do
						{
							int read = stream.Read(buffer, 0, buffer.Length);
							if (read == 0)
								break;
							text.Write(buffer, 0, read);
						} while (stream.DataAvailable);
						Print("Generic event (TCP): {0}", Encoding.ASCII.GetString(text.ToArray()));
						byte[] answer = Encoding.ASCII.GetBytes("OK");
						stream.Write(answer, 0, answer.Length);
					}
				}
			});
		}
		#endregion

		#region HTTP
		private class Request
		{
			public string Method;
			public string Path;
			public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			public byte[] Body;
		}

		private class Response
		{
			public int Status;
			public string Headers = "";
			public byte[] Body;

			public Response(int status, string body)
			{
				Status = status;
				Body = Encoding.UTF8.GetBytes(body);
			}
		}

		/// <summary>
		/// The speak session of one connection to the outgoing audio service.
		/// </summary>
		private class SpeakSession
		{
			public bool Connected;
			public List<Guid> Devices = new List<Guid>();
			public Dictionary<Guid, long> BytesReceived = new Dictionary<Guid, long>();
			public string Format = "";
		}

		private void Serve(TcpClient client)
		{
			using (client)
			{
				client.NoDelay = true;
				Stream stream = client.GetStream();
				Stream reader = new BufferedStream(stream);
				SpeakSession session = new SpeakSession();
				Request request;
				while ((request = ReadRequest(reader, stream)) != null)
				{
					Response response = Handle(request, session);
					string head = string.Format(CultureInfo.InvariantCulture, "HTTP/1.1 {0} {1}\r\n{2}Content-Type: text/xml; charset=utf-8\r\nContent-Length: {3}\r\n\r\n",
						response.Status, Reason(response.Status), response.Headers, response.Body.Length);
					byte[] answer = Encoding.ASCII.GetBytes(head).Concat(response.Body).ToArray();
					stream.Write(answer, 0, answer.Length);
				}
			}
		}

		private static string Reason(int status)
		{
			switch (status)
			{
				case 200: return "OK";
				case 401: return "Unauthorized";
				case 404: return "Not Found";
				case 409: return "Conflict";
				default: return "Internal Server Error";
			}
		}

		private static Request ReadRequest(Stream stream, Stream writer)
		{
			string line = ReadLine(stream);
			if (string.IsNullOrEmpty(line))
				return null;
			string[] parts = line.Split(' ');
			Request request = new Request();
			request.Method = parts[0];
			request.Path = parts[1];
			while ((line = ReadLine(stream)) != null && line.Length > 0)
			{
				int colon = line.IndexOf(':');
				request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}
			string value;
			if (request.Headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
			{
				byte[] goOn = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
				writer.Write(goOn, 0, goOn.Length);
			}
			int length = request.Headers.TryGetValue("Content-Length", out value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
			request.Body = new byte[length];
			for (int read = 0; read < length; )
			{
				int n = stream.Read(request.Body, read, length - read);
				if (n == 0)
					return null;
				read += n;
			}
			return request;
		}

		private static string ReadLine(Stream stream)
		{
			StringBuilder line = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) != -1)
			{
				if (b == '\n')
					return line.ToString().TrimEnd('\r');
				line.Append((char)b);
			}
			return line.Length > 0 ? line.ToString() : null;
		}

		private Response Handle(Request request, SpeakSession session)
		{
			if (request.Path.StartsWith("/outgoingaudio", StringComparison.OrdinalIgnoreCase))
				return HandleAudio(request, session);
			bool management = request.Path.StartsWith("/ServerCommandService", StringComparison.OrdinalIgnoreCase);
			bool systemInfoXml = request.Path.EndsWith("/systeminfo.xml", StringComparison.OrdinalIgnoreCase);
			if ((management || systemInfoXml) && !Authorized(request))
			{
				Print("{0} {1}: 401, credentials missing or wrong", request.Method, request.Path);
				Response challenge = new Response(401, "");
				challenge.Headers = "WWW-Authenticate: Basic realm=\"VMS\"\r\n";
				return challenge;
			}
			if (systemInfoXml)
			{
				Print("GET {0}: {1}", request.Path, _corporate ? "404, this server type publishes no XML" : "system-information XML");
				return _corporate ? new Response(404, "") : new Response(200, ReadSample());
			}
			if (request.Method != "POST")
				return new Response(404, "");
			return HandleSoap(request);
		}

		private bool Authorized(Request request)
		{
			string value;
			if (!request.Headers.TryGetValue("Authorization", out value) || !value.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
				return false;
			string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(value.Substring(6).Trim()));
			return credentials == _user + ":" + _password;
		}
		#endregion

		#region SOAP
		private Response HandleSoap(Request request)
		{
			XmlDocument envelope = new XmlDocument();
			envelope.LoadXml(Encoding.UTF8.GetString(request.Body));
			XmlElement body = (XmlElement)envelope.GetElementsByTagName("Body", SoapNs)[0];
			XmlElement operation = body.ChildNodes.OfType<XmlElement>().First();
			string name = operation.LocalName;
			try
			{
				if (name != "Login" && !ValidToken(Arg(operation, "token")))
					throw new InvalidOperationException("Unknown token.");
				object result = Invoke(name, operation);
				Print("SOAP {0} {1}: OK", request.Path, name);
				return SoapResult(name, result);
			}
			catch (Exception ex)
			{
				Print("SOAP {0} {1}: fault, {2}", request.Path, name, ex.Message);
				return new Response(500, "<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
					+ System.Security.SecurityElement.Escape(ex.Message) + "</faultstring><detail /></soap:Fault></soap:Body></soap:Envelope>");
			}
		}

		private object Invoke(string name, XmlElement op)
		{
			switch (name)
			{
				case "Login":
					string token = Guid.NewGuid().ToString();
					lock (_lock)
						_tokens.Add(token);
					return token;
				case "GetConfiguration":
					if (!_corporate)
						throw new NotSupportedException("GetConfiguration is not supported by this server type.");
					return MapConfiguration(LoadSample());
				case "EventTrigger":
					TriggerEvent(GuidArg(op, "eventId"));
					return null;
				case "EventTriggerWithMetadata":
					foreach (XmlElement keyValue in Element(op, "metadata").ChildNodes.OfType<XmlElement>())
						Print("Event metadata {0} = {1}", Arg(keyValue, "Key"), Arg(keyValue, "Value"));
					TriggerEvent(GuidArg(op, "eventId"));
					return null;
				case "AlertsGetAroundWithSpan":
					HashSet<Guid> ids = new HashSet<Guid>(Element(op, "alertTypeIds").ChildNodes.OfType<XmlElement>().Select(e => new Guid(e.InnerText)));
					List<KeyValuePair<Guid, DateTime>> occurrences;
					lock (_lock)
						occurrences = _occurrences.Where(o => ids.Contains(o.Key)).ToList();
					return Around(occurrences, o => o.Value, op)
						.Select(o => new AlertOccurrence { AlertId = o.Key, Time = o.Value.ToLocalTime() }).ToArray();
				case "OutputActivate":
				case "OutputDeactive":
				case "OutputTrigger":
					Guid outputId = GuidArg(op, "outputId");
					Device(LoadSample(), "output", outputId);
					int seconds = name == "OutputTrigger" ? int.Parse(Arg(op, "duration"), CultureInfo.InvariantCulture) : 0;
					DateTime onUntil = name == "OutputActivate" ? DateTime.MaxValue : name == "OutputDeactive" ? DateTime.MinValue
						: DateTime.UtcNow.AddSeconds(seconds == 0 ? DefaultTriggerSeconds : seconds);
					lock (_lock)
						_outputsOnUntil[outputId] = onUntil;
					Print("Output {0}: {1}", outputId, name);
					return null;
				case "OutputGetState":
					outputId = GuidArg(op, "outputId");
					Device(LoadSample(), "output", outputId);
					lock (_lock)
						return _outputsOnUntil.TryGetValue(outputId, out onUntil) && onUntil > DateTime.UtcNow ? IOState.Activated : IOState.Deactivated;
				case "PtzMoveToPreset":
					XmlElement camera = Device(LoadSample(), "camera", GuidArg(op, "cameraId"));
					string preset = Arg(op, "presetName");
					if (!camera.SelectNodes("presets/preset").OfType<XmlElement>().Any(p => p.InnerText == preset))
						throw new ArgumentException("Camera " + camera["displayname"].InnerText + " has no preset " + preset + ".");
					Print("PTZ camera {0} moved to preset {1}", camera["displayname"].InnerText, preset);
					return null;
				case "SequencesGetAroundWithSpan":
					camera = Device(LoadSample(), "camera", GuidArg(op, "deviceId"));
					return Around(camera.SelectNodes("sequences/sequence").OfType<XmlElement>(), s => Time(s.GetAttribute("begin")), op)
						.Select(s => new SequenceEntry { TimeBegin = Time(s.GetAttribute("begin")), TimeTrigged = Time(s.GetAttribute("trigger")), TimeEnd = Time(s.GetAttribute("end")) }).ToArray();
				case "CameraGetStatistics":
					return CameraStatistics(GuidArg(op, "cameraId"), bool.Parse(Arg(op, "reset")));
				default:
					throw new NotSupportedException(name + " is not an operation of this server.");
			}
		}

		private void TriggerEvent(Guid eventId)
		{
			XmlDocument sample = LoadSample();
			XmlElement evt = sample.SelectNodes("//event").OfType<XmlElement>().FirstOrDefault(e => new Guid(e.GetAttribute("guid")) == eventId);
			if (evt == null)
				throw new ArgumentException("Unknown event " + eventId + ".");
			DateTime now = DateTime.UtcNow;
			lock (_lock)
			{
				_occurrences.Add(new KeyValuePair<Guid, DateTime>(eventId, now));
				foreach (XmlElement alertType in sample.SelectNodes("//alerttypes/alerttype"))
					if (new Guid(alertType.GetAttribute("event")) == eventId)
						_occurrences.Add(new KeyValuePair<Guid, DateTime>(new Guid(alertType.GetAttribute("guid")), now));
			}
			Print("Event {0} triggered", evt.InnerText);
		}

		/// <summary>
		/// The items inside the two spans around the centre time of the request, at most the asked
		/// counts on each side (the nearest to the centre), in time order.
		/// </summary>
		private static List<T> Around<T>(IEnumerable<T> items, Func<T, DateTime> timeOf, XmlElement op)
		{
			DateTime centre = Time(Arg(op, "time"));
			DateTime from = centre.AddTicks(-10 * long.Parse(Arg(Element(op, "timeSpanBefore"), "MicroSeconds"), CultureInfo.InvariantCulture));
			DateTime to = centre.AddTicks(10 * long.Parse(Arg(Element(op, "timeSpanAfter"), "MicroSeconds"), CultureInfo.InvariantCulture));
			int maxBefore = int.Parse(Arg(op, "maxCountBefore"), CultureInfo.InvariantCulture);
			int maxAfter = int.Parse(Arg(op, "maxCountAfter"), CultureInfo.InvariantCulture);
			List<T> sorted = items.OrderBy(timeOf).ToList();
			List<T> before = sorted.Where(i => timeOf(i) >= from && timeOf(i) <= centre).ToList();
			IEnumerable<T> after = sorted.Where(i => timeOf(i) > centre && timeOf(i) <= to).Take(maxAfter);
			return before.Skip(Math.Max(0, before.Count - maxBefore)).Concat(after).ToList();
		}

		private CameraStatisticsInfo CameraStatistics(Guid cameraId, bool reset)
		{
			XmlElement camera = Device(LoadSample(), "camera", cameraId);
			DateTime since;
			lock (_lock)
			{
				if (reset || !_statisticsSince.TryGetValue(cameraId, out since))
					_statisticsSince[cameraId] = since = reset ? DateTime.UtcNow : _started;
			}
			CameraStatisticsInfo info = new CameraStatisticsInfo();
			info.CameraId = cameraId;
			info.Name = camera["displayname"].InnerText;
			info.SpawnTime = since.ToLocalTime();
			info.Codec = camera["codec"].InnerText;
			info.Width = int.Parse(camera["width"].InnerText, CultureInfo.InvariantCulture);
			info.Height = int.Parse(camera["height"].InnerText, CultureInfo.InvariantCulture);
			info.Fps = double.Parse(camera["fps"].InnerText, CultureInfo.InvariantCulture);
			info.TotalFrames = (int)((DateTime.UtcNow - since).TotalSeconds * info.Fps);
			info.ReceivedKBytes = info.TotalFrames * (info.Width * info.Height / 10240.0);
			info.MotionDetection = info.TotalFrames / 10;
			info.ActiveUsers = 1;
			info.RunningUsers = 1;
			return info;
		}

		private Response SoapResult(string name, object result)
		{
			StringBuilder xml = new StringBuilder();
			xml.Append("<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><" + name + "Response xmlns=\"" + Ns + "\">");
			if (result != null)
			{
				XmlSerializer serializer;
				lock (_serializers)
				{
					if (!_serializers.TryGetValue(name, out serializer))
						_serializers[name] = serializer = new XmlSerializer(result.GetType(), new XmlRootAttribute(name + "Result") { Namespace = Ns });
				}
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.OmitXmlDeclaration = true;
				using (XmlWriter writer = XmlWriter.Create(xml, settings))
					serializer.Serialize(writer, result);
			}
			xml.Append("</" + name + "Response></soap:Body></soap:Envelope>");
			return new Response(200, xml.ToString());
		}

		private bool ValidToken(string token)
		{
			lock (_lock)
				return token != null && _tokens.Contains(token);
		}

		private static XmlElement Element(XmlElement parent, string name)
		{
			return parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name);
		}

		private static string Arg(XmlElement parent, string name)
		{
			XmlElement element = Element(parent, name);
			return element == null ? null : element.InnerText;
		}

		private static Guid GuidArg(XmlElement parent, string name)
		{
			return new Guid(Arg(parent, name));
		}

		private static DateTime Time(string text)
		{
			return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Utc);
		}
		#endregion

		#region Sample system
		private string ReadSample()
		{
			return File.ReadAllText(_file).Replace("%PORT%", Port.ToString(CultureInfo.InvariantCulture));
		}

		private XmlDocument LoadSample()
		{
			XmlDocument sample = new XmlDocument();
			sample.LoadXml(ReadSample());
			return sample;
		}

		/// <summary>
		/// The camera, output or speakerdevice element of the sample with this id.
		/// </summary>
		private static XmlElement Device(XmlDocument sample, string element, Guid id)
		{
			foreach (XmlElement device in sample.GetElementsByTagName(element))
			{
				string guid = device.HasAttribute("guid") ? device.GetAttribute("guid") : device["guid"].InnerText;
				if (new Guid(guid) == id)
					return device;
			}
			throw new ArgumentException("Unknown " + element + " " + id + ".");
		}

		private static T[] Map<T>(XmlNode parent, string path, Func<XmlElement, T> map)
		{
			return parent.SelectNodes(path).OfType<XmlElement>().Select(map).ToArray();
		}

		/// <summary>
		/// The sample as a CORPORATE server hands it out.
		/// </summary>
		private static ConfigurationInfo MapConfiguration(XmlDocument sample)
		{
			ConfigurationInfo configuration = new ConfigurationInfo();
			configuration.Recorders = Map(sample.DocumentElement, "engines/engine", engine => new RecorderInfo
			{
				RecorderId = new Guid(engine["guid"].InnerText),
				Name = engine["displayname"].InnerText,
				HostName = engine["hostname"].InnerText,
				WebServerUri = "http://" + engine["hostname"].InnerText + ":" + engine["port"].InnerText + "/",
				Cameras = Map(engine, "cameras/camera", camera => new CameraInfo
				{
					DeviceId = new Guid(camera["guid"].InnerText),
					Name = camera["displayname"].InnerText,
					PtzSettings = new PtzSettings { Presets = Map(camera, "presets/preset", preset => new PresetInfo { Name = preset.InnerText }) },
				}),
				Outputs = Map(engine, "cameras/camera/outputs/output", output => new OutputInfo { DeviceId = new Guid(output.GetAttribute("guid")), Name = output.InnerText }),
				Microphones = Map(engine, "audiodevices/audiodevice", mic => new MicrophoneInfo
				{
					DeviceId = new Guid(mic["guid"].InnerText),
					Name = mic["displayname"].InnerText,
					MicrophoneSecurity = new MicrophoneSecurity { Live = true, Browse = true },
				}),
				Speakers = Map(engine, "speakerdevices/speakerdevice", speaker => new SpeakerInfo { DeviceId = new Guid(speaker["guid"].InnerText), Name = speaker["displayname"].InnerText }),
			});
			configuration.EventTypes = Map(sample.DocumentElement, "//event", evt => new EventTypeInfo { EventTypeId = new Guid(evt.GetAttribute("guid")), Name = evt.InnerText });
			configuration.AlertTypes = Map(sample.DocumentElement, "alerttypes/alerttype", alert => new AlertTypeInfo { AlertTypeId = new Guid(alert.GetAttribute("guid")), Name = alert.InnerText });
			return configuration;
		}
		#endregion

		#region Outgoing audio
		/// <summary>
		/// One request of the outgoing audio service. The answer repeats X-RequestId and
		/// X-MethodName; a 409 lists the speakers that are unknown or do not answer.
		/// </summary>
		private Response HandleAudio(Request request, SpeakSession session)
		{
			string method = request.Headers["X-MethodName"];
			Response response = new Response(200, "");
			List<Guid> devices = new List<Guid>();
			if (method == "connect" || method == "initialize" || method == "beginspeak")
			{
				XmlDocument content = new XmlDocument();
				content.LoadXml(Encoding.UTF8.GetString(request.Body));
				if (method == "connect")
					session.Connected = ValidToken(content.DocumentElement["token"].InnerText);
				else
					devices = content.DocumentElement.ChildNodes.OfType<XmlElement>().Select(e => new Guid(e.InnerText)).ToList();
			}
			if (!session.Connected)
				response = new Response(401, "");
			else if (method == "initialize")
			{
				XmlDocument sample = LoadSample();
				List<Guid> failed = devices.Where(id => !sample.GetElementsByTagName("speakerdevice").OfType<XmlElement>()
					.Any(s => new Guid(s["guid"].InnerText) == id && s.GetAttribute("answers") != "no")).ToList();
				session.Devices = devices.Except(failed).ToList();
				if (failed.Count > 0)
					response = new Response(409, "<devices>" + string.Concat(failed.Select(id => "<device>" + id + "</device>")) + "</devices>");
			}
			else if (method == "beginspeak")
			{
				session.Devices = session.Devices.Intersect(devices).ToList();
				foreach (Guid id in session.Devices)
					session.BytesReceived[id] = 0;
			}
			else if (method == "speak")
			{
				foreach (Guid id in session.Devices)
					session.BytesReceived[id] += request.Body.Length;
				session.Format = string.Format("{0} channel(s), {1} bits, {2} samples/s", request.Headers["X-Channels"], request.Headers["X-BitsPerSample"], request.Headers["X-SamplesPerSecond"]);
			}
			else if (method == "endspeak")
			{
				foreach (KeyValuePair<Guid, long> received in session.BytesReceived)
					Print("Speaker {0} received {1} bytes of audio ({2})", received.Key, received.Value, session.Format);
			}
			Print("Outgoing audio {0} (request {1}): {2}", method, request.Headers["X-RequestId"], response.Status);
			response.Headers = "X-RequestId: " + request.Headers["X-RequestId"] + "\r\nX-MethodName: " + method + "\r\n";
			return response;
		}
		#endregion

		private void Print(string format, params object[] args)
		{
			_log.WriteLine(format, args);
			_log.Flush();
		}

		private static void Background(ThreadStart work)
		{
			Thread thread = new Thread(delegate ()
			{
				try
				{
					work();
				}
				catch (Exception ex)
				{
					if (!(ex is SocketException || ex is ObjectDisposedException || ex is IOException))
						Console.Error.WriteLine(ex);
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}
	}
}
