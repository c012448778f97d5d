using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.SystemInformation
{
	///<summary>
	/// Information about a speaker device
	///</summary>
	[Guid("C576F571-EEA0-44E8-A3D5-6A3E9297A372"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class SpeakerDevice : ISpeakerDevice
	{
		/// <summary>
		/// The speakerdevice element when built from the system-information XML; otherwise the two infos are used.
		/// </summary>
		private XmlElement _node;
		private SystemInfo _systemInfo;
		private SpeakerInfo _speakerInfo;
		private RecorderInfo _recorderInfo;

		internal SpeakerDevice(SystemInfo systemInfo, XmlElement node)
		{
			_systemInfo = systemInfo;
			_node = node;
		}

		internal SpeakerDevice(SystemInfo systemInfo, SpeakerInfo speakerInfo, RecorderInfo recorderInfo)
		{
			_systemInfo = systemInfo;
			_speakerInfo = speakerInfo;
			_recorderInfo = recorderInfo;
		}

		/// <summary>
		/// Identification of the speaker device.
		/// </summary>
		public string Id
		{
			get
			{
				if (_node != null)
					return _node["guid"].InnerText;
				else
					return _speakerInfo.DeviceId.ToString();
			}
		}

		/// <summary>
		/// Name of the speaker device.
		/// </summary>
		public string Name
		{
			get
			{
				if (_node != null)
					return _node["displayname"].InnerText;
				else
					return _speakerInfo.Name;
			}
		}

		/// <summary>
		/// Fullname of the speaker device - <see cref="Recorder.Name">Recording server name</see> "." <see cref="Name">Speaker name</see>
		/// </summary>
		public string FullName
		{
			get { return Recorder.Name + "." + Name; }
		}

		/// <summary>
		/// The <see cref="Recorder"/> that the speaker device is a part of.
		/// </summary>
		public Recorder Recorder
		{
			get
			{
				if (_node != null)
					return new Recorder(_systemInfo, _node.ParentNode.ParentNode as XmlElement);
				else
					return new Recorder(_systemInfo, _recorderInfo);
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
		/// TCP port of the outgoing audio service.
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
	}
}
