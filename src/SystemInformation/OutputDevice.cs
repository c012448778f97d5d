using System;
using System.Runtime.InteropServices;
using System.Xml;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using VideoOS.Common.Proxy.Server;
using System.Globalization;
using VideoOS.Sdk.SystemInformation.RecorderServices;

namespace VideoOS.Sdk.SystemInformation
{
    ///<summary>
    /// Information about the output device
    ///</summary>
	[GuidAttribute("EACE2D78-2AF4-449e-A6CC-DB139FB5395D"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class OutputDevice : IOutputDevice
	{
        private XmlElement _node;
        private SystemInfo _systemInfo;
        private OutputInfo _outputInfo;
        private RecorderInfo _recorderInfo;

        internal OutputDevice(SystemInfo systemInfo, XmlElement node)
        {
            _systemInfo = systemInfo;
            _node = node;
        }
        
        internal OutputDevice(SystemInfo systemInfo, OutputInfo outputInfo, RecorderInfo recorderInfo)
        {
             _systemInfo = systemInfo;
            _outputInfo = outputInfo;
            _recorderInfo = recorderInfo;
        }

        /// <summary>
        /// Identification of the output, to be used for connect string to server.
        /// One part of the <see cref="ISystemInfo.GetDataSourceString"/>
        /// </summary>
		public string Id
		{
			get 
            {
                if (_node != null)
                {
                                return _node.GetAttribute("guid");
                                
                }
                else
                {
                    return _outputInfo.DeviceId.ToString();
                }
                    
            }
		}

        /// <summary>
        /// Fullname of the output device - <see cref="Recorder.Name">Recording server name</see> "." <see cref="Name">Output device name</see>
        /// </summary>
        public String FullName
        {
            get { return Recorder.Name + "." + Name; }
        }

        /// <summary>
		/// Name of the output
        /// One part of the <see cref="ISystemInfo.GetDataSourceString"/>
        /// </summary>
		public string Name
		{
            get 
            {
                if (_node != null)
                {
                    return _node.InnerText;
                }
                else
                {
                    return _outputInfo.Name;
                }
            }
		}
        
        /// <summary>
        /// The <see cref="Recorder"/> that the output device is a part of. Read Only
        /// </summary>
        public Recorder Recorder
        {
            get 
            { 
                if (_node != null)
                                {
                                    return new Recorder(_systemInfo, _node.ParentNode.ParentNode.ParentNode.ParentNode as XmlElement);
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
                                XmlElement engineNode = _node.ParentNode.ParentNode as XmlElement;

                                return engineNode.SelectSingleNode("hostname").InnerText; 
                                
                }
                else
                {
                    return _recorderInfo.HostName; 
                }
            
            }
            
		}

        /// <summary>
        /// Contains TCP port. Default 80
        /// </summary>
        public int Port
        {
            get 
            {
                if (_node != null)
                {
                    XmlElement engineNode = _node.ParentNode.ParentNode as XmlElement;
                    return Int32.Parse(engineNode.SelectSingleNode("port").InnerText, CultureInfo.InvariantCulture);
                }
                else
                {
                    Uri uri = new Uri(_recorderInfo.WebServerUri);
                    return uri.Port;
                }
            }
        }
        #region One Way Communication API
        /// <summary>
        /// The Activate command request the DLS to turn the output to the active state.
        /// This API makes the connection to the server, establish the communication channel and call 
        /// the asynchronous message <see cref="VideoOS.Sdk.SystemInformation.RecorderServices.IRecorderService2.OutputActivateAsync">OutputActivateAsync</see>.
        /// </summary>
        public void OutputActivate()
        {
            Recorder.OutputActivate(Id);
        }
        /// <summary>
        /// The Activate command request the DLS to turn the output to the  deactive state.
        /// This API makes the connection to the server, establish the communication channel  and
        /// call <see cref="VideoOS.Sdk.SystemInformation.RecorderServices.IRecorderService2.OutputDeactiveAsync">OutputDeactiveAsync</see>.
        /// </summary>
        public void OutputDeactivate()
        {
            Recorder.OutputDeactive(Id);
        }
        /// <summary>
        /// Get the current state of the output from the DLS. 
        /// This API makes the connection to the server, establish the communication channel and 
        /// call the synchronous method <see cref="VideoOS.Sdk.SystemInformation.RecorderServices.IRecorderService.OutputGetState"/>.
        /// </summary>
        /// <returns>Current state of the output <see cref="IOState"/></returns>
        public IOState OutputGetState()
        {
            return Recorder.OutputGetState(Id);
        }
        /// <summary>
        /// The Trigger Output command activates a relay output connected to a camera. 
        /// The activation time is specified in seconds in the Duration parameter 
        /// and it must be between 0 and 25 - both values included.
        /// If the duration is 0, the output should be activated for the default duration.
        /// </summary>
        /// <param name="duration">Requested duration for activation (in seconds). Range 0-25</param>
        public void OutputTrigger(Int32 duration)
        {
            Recorder.OuputTrigger(Id, duration);
        }
        #endregion 

	}
}
