/*
 * AudioDevice describes one audio device and reads all its values from one of two sources: an XML
 * element, or a pair of microphone and recorder info objects. Each property checks whether the XML
 * node is set and reads its child elements, and otherwise falls back to the info objects.
 * ConnectionXml adds a connectparam value holding the device id and the URL-encoded token from
 * SystemInfo. It either writes that value into the existing node or builds a fresh document
 * through BuildMicrophoneConfigurationXml. The constructor used decides the source for the
 * object's whole life, since the fields are set nowhere else.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using VideoOS.Common.Proxy.Server;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;

namespace VideoOS.Sdk.SystemInformation
{
	///<summary>
	/// Information about an Audio device
	///</summary>
	[GuidAttribute("05CE5E15-A59F-4f3c-9BBF-552831D3DC52"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class AudioDevice : IAudioDevice
	{
        /// <summary>
        /// When non-null, this element is the source for every property; only the XML constructor
        /// sets it.
        /// </summary>
        private XmlElement _node;
        private SystemInfo _systemInfo;
        private MicrophoneInfo _microphoneInfo;
        private RecorderInfo _recorderInfo;

        internal AudioDevice(SystemInfo systemInfo, XmlElement node)
        {
            _systemInfo = systemInfo;
            _node = node;
        }
        
        /// <summary>
        /// Leaves _node null, so every property reads from the microphone and recorder info
        /// instead.
        /// </summary>
        internal AudioDevice(SystemInfo systemInfo, MicrophoneInfo microphoneInfo, RecorderInfo recorderInfo)
        {
            _systemInfo = systemInfo;
            _microphoneInfo = microphoneInfo;
            _recorderInfo = recorderInfo;            
        }        

        /// <summary>
        /// Identification of the audio device.
        /// One part of the <see cref="ISystemInfo.GetDataSourceString"/>
        /// </summary>
		public string Id
		{
			get 
            {
                if (_node != null)
                {
                    return _node["guid"].InnerText;
                }
                else
                {
                    return _microphoneInfo.DeviceId.ToString();
                }
                    
            }
		}

        /// <summary>
        /// Fullname of the audio device - <see cref="Recorder.Name">Recording server name</see> "." <see cref="Name">Audio device name</see>
        /// </summary>
        public String FullName
        {
            // Builds a new Recorder on each call; for example, recorder "RS1" and device "Mic 1"
            // give "RS1.Mic 1".
            get { return Recorder.Name + "." + Name; }
        }

        /// <summary>
		/// Name of the audio device
        /// One part of the <see cref="ISystemInfo.GetDataSourceString"/>
        /// </summary>
		public string Name
		{
            get 
            {
                if (_node != null)
                {
                    return _node["displayname"].InnerText;
                }
                else
                {
                    return _microphoneInfo.Name;
                }
            }
		}
        
        /// <summary>
        /// The <see cref="Recorder"/> that the audio device is a part of.
        /// </summary>
        public Recorder Recorder
        {
            get 
            { 
                if (_node != null)
                                {
                                    // The owning recorder element is taken to be the grandparent
                                    // of this audio device element.
                                    return new Recorder(_systemInfo, _node.ParentNode.ParentNode as XmlElement);
                                }
                                else
                                {
                                    return new Recorder(_systemInfo, _recorderInfo);
                                }	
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
                {
                    return _node.SelectSingleNode("hostname").InnerText; 
                }
                else
                {
                    return _recorderInfo.HostName; 
                }
            
            }
            
		}
        
        /// <summary>
        /// Contains TCP port.  Default 80
        /// </summary>
        public int Port
        {
            get
            {
                if (_node != null)
                {
                    // Parsed with the invariant culture so the port text reads the same under any
                    // locale.
                    return int.Parse(_node.SelectSingleNode("port").InnerText, CultureInfo.InvariantCulture);
                }
                else
                {
                    // The port comes from the recorder's web server URI; if that URI names no
                    // port, Uri reports the scheme default, such as 80 for http.
                    Uri uri = new Uri(_recorderInfo.WebServerUri);
                    return uri.Port;
                }
            }
        }

        /// <summary>
        /// A XML document with the configuration used to make the connection - for use with the Audio player ActiveX
        /// </summary>
        public string ConnectionXml
        {
            get
            {
                if (_node != null)
                {
                    XmlElement xmlElement = _node["connectparam"];
                    if (xmlElement == null)
                    {
                        // Adds connectparam when it is absent, so the returned XML always carries
                        // one; this change stays in the node's owning document.
                        xmlElement = (XmlElement)_node.AppendChild(_node.OwnerDocument.CreateElement("connectparam"));
                    }

                    // The token is URL-encoded so characters such as & or = inside it cannot split
                    // the query-style value.
                    string connectParam = string.Format("id={0}&connectiontoken={1}", Id, HttpUtility.UrlEncode(_systemInfo.Token));

                    xmlElement.InnerText = connectParam;

                    return _node.OuterXml;
                }
                else
                {
                    // If neither the node nor microphone info is set, the method falls through and
                    // returns null.
                    if (_microphoneInfo != null)
                    {
                        XmlDocument document = BuildMicrophoneConfigurationXml(_systemInfo.Token);
                        return document.OuterXml;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Encapsulate microphone info from the old Management Application API in the new XmlElement based classes
        /// </summary>
        /// <param name="securityToken"></param>
        /// <returns></returns>
        private XmlDocument BuildMicrophoneConfigurationXml(string securityToken)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(memoryStream, Encoding.UTF8);

            // The writer fills the stream only when there is no node, which is the only case in
            // which ConnectionXml calls this method.
            if (_node == null)
            {
                // Passing true writes a standalone="yes" XML declaration.
                writer.WriteStartDocument(true);

                writer.WriteStartElement("audiodevice");
                writer.WriteElementString("guid", Id);
                writer.WriteElementString("displayname", Name);
                writer.WriteElementString("hostname", HostName);
                writer.WriteElementString("port", Port.ToString());

                string connectParam = string.Format("id={0}&connectiontoken={1}", Id, HttpUtility.UrlEncode(securityToken));
                writer.WriteElementString("connectparam", connectParam);

                writer.WriteStartElement("userrights");

                // The live and browse rights from MicrophoneSecurity are written as "yes" or "no"
                // under userrights.
                writer.WriteElementString("live", _microphoneInfo.MicrophoneSecurity.Live ? "yes" : "no");
                writer.WriteElementString("browse", _microphoneInfo.MicrophoneSecurity.Browse ? "yes" : "no");

                writer.WriteEndElement(); // userrights

                writer.WriteEndElement(); // audiodevice

                writer.WriteEndDocument();

                // Flushing pushes the writer's buffered output into the memory stream before the
                // stream is rewound and read.
                writer.Flush();
            }
            // The stream is rewound to the start, because after writing its position sits at the
            // end.
            memoryStream.Position = 0;

            XmlDocument audioConfig = new XmlDocument();
            audioConfig.Load(memoryStream);
            return audioConfig;
        }
	}
}
