using System;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.Properties;
using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// Connects to a management server and hands out the configuration of the system.
	/// </summary>
	[Guid("E40F13A4-E891-4668-AE9E-546C71EF6F49"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class SystemInfo : ISystemInfo
	{
		private string _serverAddress;
		private string _userName;
		private string _password;
		private AuthenticationType _authenticationType;
		private string _token;
		private bool _isConnected;
		private ConfigurationInfo _configurationInfo;
		/// <summary>
		/// The system-information XML, set only when the server publishes its configuration that way.
		/// </summary>
		private XmlDocument _systemInfoXml;
		private LoginServer _loginServer;
		private Guid _instanceId = Guid.NewGuid();

		/// <summary>
		/// The server address, e.g. http://server:80.
		/// </summary>
		public string ServerAddress
		{
			get { return _serverAddress; }
			set { _serverAddress = value; }
		}

		/// <summary>
		/// The user name.
		/// </summary>
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		/// <summary>
		/// The password.
		/// </summary>
		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// The authentication type.
		/// </summary>
		public AuthenticationType AuthenticationType
		{
			get { return _authenticationType; }
			set { _authenticationType = value; }
		}

		/// <summary>
		/// The token of the login.
		/// </summary>
		public string Token
		{
			get { return _token; }
		}

		/// <summary>
		/// True when logged in and the configuration is read.
		/// </summary>
		public bool IsConnected
		{
			get { return _isConnected; }
		}

		/// <summary>
		/// The configuration of a CORPORATE server, null for the other server type.
		/// </summary>
		public ConfigurationInfo ConfigurationInfo
		{
			get { return _configurationInfo; }
		}

		/// <summary>
		/// The server logged in to.
		/// </summary>
		public LoginServer LoginServer
		{
			get { return _loginServer; }
		}

		/// <summary>
		/// Connects with the given address and credentials.
		/// </summary>
		/// <returns>true if the login and the reading of the configuration succeeded</returns>
		public bool Connect(string serverAddress, string userName, string password, AuthenticationType authenticationType)
		{
			_serverAddress = serverAddress;
			_userName = userName;
			_password = password;
			_authenticationType = authenticationType;
			return Connect();
		}

		/// <summary>
		/// Connects with the address and credentials set before: logs in for a token, then reads the
		/// configuration. A server that does not answer the configuration request publishes the
		/// system-information XML instead.
		/// </summary>
		/// <returns>true if the login and the reading of the configuration succeeded</returns>
		public bool Connect()
		{
			_isConnected = false;
			_configurationInfo = null;
			_systemInfoXml = null;
			try
			{
				Uri server = new Uri(_serverAddress);
				CredentialCache credentials = new CredentialCache();
				credentials.Add(server, _authenticationType == AuthenticationType.Basic ? "Basic" : "Negotiate", new NetworkCredential(_userName, _password));

				ServerCommandService service = new ServerCommandService();
				service.Url = new Uri(server, "ServerCommandService/ServerCommandService.asmx").ToString();
				service.Credentials = credentials;
				_token = service.Login(_instanceId);
				try
				{
					_configurationInfo = service.GetConfiguration(_token);
				}
				catch (SoapException)
				{
					UriBuilder xmlUri = new UriBuilder(Resources.HttpLocalhostSysteminfoXml);
					xmlUri.Scheme = server.Scheme;
					xmlUri.Host = server.Host;
					xmlUri.Port = server.Port;
					WebClient client = new WebClient();
					client.Credentials = credentials;
					_systemInfoXml = new XmlDocument();
					_systemInfoXml.LoadXml(client.DownloadString(xmlUri.Uri));
				}
				_loginServer = new LoginServer(service, _configurationInfo != null ? ServerTypes.CORPORATE : ServerTypes.STANDARD);
				_isConnected = true;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.GetType() + ": " + ex.Message + "\n" + ex.StackTrace);
			}
			return _isConnected;
		}

		/// <summary>
		/// The recording servers.
		/// </summary>
		public RecorderCollection Recorders
		{
			get { return _systemInfoXml != null ? new RecorderCollection(this, _systemInfoXml.DocumentElement) : new RecorderCollection(this); }
		}

		/// <summary>
		/// The cameras of all recording servers.
		/// </summary>
		public CameraCollection Cameras
		{
			get { return _systemInfoXml != null ? new CameraCollection(this, _systemInfoXml.DocumentElement) : new CameraCollection(this); }
		}

		/// <summary>
		/// The audio devices of all recording servers.
		/// </summary>
		public AudioDeviceCollection AudioDevices
		{
			get { return _systemInfoXml != null ? new AudioDeviceCollection(this, _systemInfoXml.DocumentElement) : new AudioDeviceCollection(this); }
		}

		/// <summary>
		/// The outputs of all recording servers.
		/// </summary>
		public OutputDeviceCollection OutputDevices
		{
			get { return _systemInfoXml != null ? new OutputDeviceCollection(this, _systemInfoXml.DocumentElement) : new OutputDeviceCollection(this); }
		}

		/// <summary>
		/// The speakers of all recording servers.
		/// </summary>
		public SpeakerDeviceCollection SpeakerDevices
		{
			get { return _systemInfoXml != null ? new SpeakerDeviceCollection(this, _systemInfoXml.DocumentElement) : new SpeakerDeviceCollection(this); }
		}

		/// <summary>
		/// The system and camera events.
		/// </summary>
		public XpeEventCollection XpeEvents
		{
			get { return _systemInfoXml != null ? new XpeEventCollection(this, _systemInfoXml.DocumentElement) : new XpeEventCollection(this); }
		}

		/// <summary>
		/// The alert types of a CORPORATE server.
		/// </summary>
		public AlertCollection Alerts
		{
			get { return new AlertCollection(this); }
		}
	}
}
