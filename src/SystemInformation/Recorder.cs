using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using VideoOS.Sdk.SystemInformation.RecorderServices;

namespace VideoOS.Sdk.SystemInformation
{
	///<summary>
	/// Information about a recording server
	///</summary>
	[Guid("6922CE7F-7C45-438B-9B85-EF34BC6EB6CC"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class Recorder : IRecorder
	{
		/// <summary>
		/// The engine element when built from the system-information XML; otherwise _recorderInfo is used.
		/// </summary>
		private XmlElement _node;
		private SystemInfo _systemInfo;
		private RecorderInfo _recorderInfo;

		internal Recorder(SystemInfo systemInfo, XmlElement node)
		{
			_systemInfo = systemInfo;
			_node = node;
		}

		internal Recorder(SystemInfo systemInfo, RecorderInfo recorderInfo)
		{
			_systemInfo = systemInfo;
			_recorderInfo = recorderInfo;
		}

		/// <summary>
		/// Identification of the recording server.
		/// </summary>
		public string Id
		{
			get
			{
				if (_node != null)
					return _node["guid"].InnerText;
				else
					return _recorderInfo.RecorderId.ToString();
			}
		}

		/// <summary>
		/// Name of the recording server.
		/// </summary>
		public string Name
		{
			get
			{
				if (_node != null)
					return _node["displayname"].InnerText;
				else
					return _recorderInfo.Name;
			}
		}

		/// <summary>
		/// Hostname or IP address of the recording server.
		/// </summary>
		public string HostName
		{
			get
			{
				if (_node != null)
					return _node["hostname"].InnerText;
				else
					return _recorderInfo.HostName;
			}
		}

		/// <summary>
		/// TCP port of the recording server.
		/// </summary>
		public int Port
		{
			get
			{
				if (_node != null)
					return int.Parse(_node["port"].InnerText, CultureInfo.InvariantCulture);
				else
					return new Uri(_recorderInfo.WebServerUri).Port;
			}
		}

		/// <summary>
		/// The cameras of this recording server.
		/// </summary>
		public CameraCollection Cameras
		{
			get
			{
				if (_node != null)
					return new CameraCollection(_systemInfo, _node);
				else
					return new CameraCollection(_systemInfo, _recorderInfo);
			}
		}

		/// <summary>
		/// The command service of this recording server.
		/// </summary>
		internal RecorderCommandService Service
		{
			get
			{
				Uri baseUri = _node != null ? new UriBuilder(Uri.UriSchemeHttp, HostName, Port).Uri : new Uri(_recorderInfo.WebServerUri);
				RecorderCommandService service = new RecorderCommandService();
				service.Url = new Uri(baseUri, "RecorderCommandService/RecorderCommandService.asmx").ToString();
				return service;
			}
		}

		/// <summary>
		/// Requests the output turned on, without waiting for the answer.
		/// </summary>
		public void OutputActivate(string outputId)
		{
			Service.OutputActivateAsync(_systemInfo.Token, new Guid(outputId));
		}

		/// <summary>
		/// Requests the output turned off, without waiting for the answer.
		/// </summary>
		public void OutputDeactive(string outputId)
		{
			Service.OutputDeactiveAsync(_systemInfo.Token, new Guid(outputId));
		}

		/// <summary>
		/// Gets the current state of the output.
		/// </summary>
		public IOState OutputGetState(string outputId)
		{
			return Service.OutputGetState(_systemInfo.Token, new Guid(outputId));
		}

		/// <summary>
		/// Turns the output on for duration seconds (0: the default duration).
		/// </summary>
		public void OuputTrigger(string outputId, int duration)
		{
			Service.OutputTrigger(_systemInfo.Token, new Guid(outputId), duration);
		}
	}
}
