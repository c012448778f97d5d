using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using VideoOS.Common.Proxy.Server;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// Event information for one defined event.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("2C4F75E0-068C-4f2a-8F1D-7D50A125F16F"), ComVisible(true)]
	public class XpeEvent : IXpeEvent
	{
		/// <summary>
		/// Exactly one of _node and _eventTypeInfo is set, chosen by the constructor. Every
		/// property branches on _node being non-null, so a node event never reads _eventTypeInfo.
		/// </summary>
		private XmlElement _node;
		private SystemInfo _systemInfo;
		private EventTypeInfo _eventTypeInfo;
		private AlertCollection _alerts;

		internal XpeEvent(SystemInfo systemInfo, XmlElement node)
		{
			_systemInfo = systemInfo;
			_node = node;
			_eventTypeInfo = null;
		}
		internal XpeEvent(SystemInfo systemInfo, EventTypeInfo eventTypeInfo)
		{
			_systemInfo = systemInfo;
			_node = null;
			_eventTypeInfo = eventTypeInfo;
		}

		/// <summary>
		/// Returns the ID of this event
		/// </summary>
		public string Id
		{
			get
			{
				// Trigger and GetAlertsAtTime parse this value with new Guid, so the "guid"
				// attribute must be a well-formed GUID.
				if (_node != null)
					return _node.GetAttribute("guid");
				else
					return _eventTypeInfo.EventTypeId.ToString();
			}
		}

		/// <summary>
		/// Returns a full name for this event
		/// </summary>
		public string FullName
		{
			get
			{
				if (_node != null)
				{
					// Camera events are prefixed with the camera's full name and all others with
					// the recorder name, joined by a dot, e.g.
					// "Demo_System.DefaultRecording_Boardshow".
					if (IsCameraEvent)
						return this.Camera.FullName + "." + Name;
					else
						return this.Recorder.Name + "." + Name;
				}
				else
					return Name;
			}
		}

		/// <summary>
		/// Returns the name of this event
		/// </summary>
		public string Name
		{
			get
			{
				if (_node != null)
					return _node.InnerText;
				else
					return _eventTypeInfo.Name;
			}
		}

		/// <summary>
		/// Returns the EventType of this event
		/// </summary>
		public string EventType
		{
			get
			{
				// Events built from an EventTypeInfo always report the type "Manual".
				if (_node != null)
					return _node.GetAttribute("type");
				else
					return "Manual";
			}
		}

		/// <summary>
		/// Returns true if it's a camera event. 
		/// False indicates it's a system event.
		/// </summary>
		public bool IsCameraEvent
		{
			get
			{
				if (_node != null)
				{
					// The owner is the grandparent element. An owner named "engine" marks a system
					// event, and an owner with any other name marks a camera event.
					XmlElement parentNode = (_node.ParentNode).ParentNode as XmlElement;
					if (parentNode != null && parentNode.Name != "engine")
						return true;

					return false;
				}
				else
					return false;
			}
		}

		/// <summary>
		/// Returns the parent Camera of the event. 
		/// Null indicates it's a system event.
		/// </summary>
		public Camera Camera
		{
			get
			{
				if (_node != null)
				{
					XmlElement parentNode = (_node.ParentNode).ParentNode as XmlElement;
					// Only a grandparent named "camera" yields a Camera. A non-engine owner with
					// any other name gives null, even though IsCameraEvent is true.
					if (parentNode != null && parentNode.Name == "camera")
						return new Camera(_systemInfo, parentNode);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the parent Recorder of the event.
		/// </summary>
		public Recorder Recorder
		{
			get
			{
				if (_node != null)
				{
					XmlElement parentNode = (_node.ParentNode).ParentNode as XmlElement;
					// For a camera event the recorder is four levels above the event. For a system
					// event the engine grandparent itself is used as the recorder node.
					if (parentNode != null && parentNode.Name != "engine")
						parentNode = (_node.ParentNode.ParentNode.ParentNode.ParentNode) as XmlElement;

					return new Recorder(_systemInfo, parentNode);
				}
				return null;
			}
		}

		/// <summary>
		/// Trigger the event if it's a manual event
		/// </summary>
		public void Trigger()
		{
			try
			{
				// Failures, including a malformed Id, are written to the trace and not rethrown,
				// so the caller gets no indication.
				_systemInfo.LoginServer.ServerService.EventTrigger(_systemInfo.Token, new Guid(Id));				
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.GetType().ToString() + ": " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Trigger the event with metadata if it's a manual event.
		/// </summary>
		/// <param name="camera">The device to trigger</param>
		public void Trigger(Camera camera)
		{
			Trigger(new string[] { camera.Id }, null);
		}

		/// <summary>
		/// Trigger the event with metadata if it's a manual event.
		/// </summary>
		/// <param name="deviceGroupInfo">The deviceGroup to trigger</param>
		public void Trigger(GroupInfo deviceGroupInfo)
		{
			Trigger(null, new string[] { deviceGroupInfo.GroupId.ToString() });
		}

		/// <summary>
		/// Trigger the event with metadata if it's a manual event.
		/// </summary>
		/// <param name="device">The device to trigger</param>
		/// <param name="deviceGroup">The device group to trigger</param>
		public void Trigger(string device, string deviceGroup)
		{
			Trigger(new string[] { device }, new string[]{deviceGroup});
		}

		/// <summary>
		/// Trigger the event with metadata if it's a manual event.
		/// </summary>
		/// <param name="devices">List with devices to trigger, if null no devices are added to the metadata</param>
		/// <param name="deviceGroups">List with device groups to trigger, if null no device groups are added to the metadata</param>
		public void Trigger(string[] devices, string[] deviceGroups)
		{
			// This check is outside the try, so non-CORPORATE servers throw to the caller before
			// any XML is built.
			if (_systemInfo.LoginServer.ServerType != ServerTypes.CORPORATE)
				throw new NotSupportedException();

			try
			{
				MemoryStream ms = new MemoryStream();

				//create the xml
				XmlTextWriter xw = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
				xw.WriteStartDocument(true);
				// The root is only a wrapper, because only its InnerXml is sent. The value
				// therefore starts at targetDevices, and both id lists are written even when they
				// are null or empty.
				xw.WriteStartElement("rootUnused");
				xw.WriteStartElement("targetDevices");

				//child nodes
				xw.WriteStartElement("deviceIds");
				if(devices != null)
					foreach(string deviceId in devices)
						xw.WriteElementString("deviceId",deviceId);

				xw.WriteEndElement(); 
				xw.WriteStartElement("deviceGroupIds"); 

				if(deviceGroups != null)
					foreach(string cameraGroupId in deviceGroups)
						xw.WriteElementString("deviceGroupId",cameraGroupId);

				xw.WriteEndElement(); 
				xw.WriteEndElement(); 
				xw.WriteEndElement(); 
				xw.WriteEndDocument();
				xw.Flush();

				//convert it to xml document
				ms.Position = 0;
				XmlDocument xd = new XmlDocument();
				xd.Load(ms);

				//create the keyvalue
				KeyValue[] keyValues = new KeyValue[1];
				keyValues[0] = new KeyValue();
				keyValues[0].Key = "TargetDevices";
				keyValues[0].Value = xd.DocumentElement.InnerXml;

				//report the event
				_systemInfo.LoginServer.ServerService.EventTriggerWithMetadata(_systemInfo.Token, new Guid(Id), keyValues);				
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.GetType().ToString() + ": " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Get the alerts within a timespan.
		/// </summary>
		/// <param name="Time">Time to be used as baseline, search alerts from this time and retrospective and into future</param>
		/// <param name="hoursBefore">The number of hours before time to search for alerts</param>
		/// <param name="maxCountBefore">The maximum number of alerts to return</param>
		/// <param name="hoursAfter">The number of hours after time to search for alerts</param>
		/// <param name="maxCountAfter">The maximum number of alerts to return</param>
		/// <returns>Returns an AlertCollection</returns>
		public AlertCollection GetAlertsAtTime(DateTime Time, int hoursBefore, int maxCountBefore, int hoursAfter, int maxCountAfter)
		{
            Guid[] EventTypeIds = new Guid[1];
            // Parsed outside the try, so a malformed Id throws to the caller, while a failing
            // service call returns null instead.
            EventTypeIds[0] = new Guid(Id);
            // Hours become microseconds as ticks / 10, because one tick is 100 ns. For example, 2
            // h = 72,000,000,000 ticks = 7,200,000,000 µs.
            TimeSpan durR = new TimeSpan(hoursBefore, 0, 0);
            TimeDuration TimeSpanReverse = new TimeDuration();
            TimeSpanReverse.MicroSeconds = durR.Ticks / 10;
            TimeSpan durA = new TimeSpan(hoursAfter, 0, 0);
            TimeDuration TimeSpanAhead = new TimeDuration();
            TimeSpanAhead.MicroSeconds = durA.Ticks / 10;
            try
            {
                _alerts = new AlertCollection();

                _alerts.CreateAlertCollection(_systemInfo.LoginServer.ServerService.AlertsGetAroundWithSpan(_systemInfo.Token, EventTypeIds, Time, TimeSpanReverse, maxCountBefore, TimeSpanAhead, maxCountAfter));

                return _alerts;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.GetType().ToString() + ": " + ex.Message + "\n" + ex.StackTrace);
            }

            return null;
		}

		/// <summary>
		/// Get the alerts at NOW within a timespan.
		/// </summary>
		/// <param name="hoursBefore">The number of hours before time to search for alerts</param>
		/// <param name="maxCountBefore">The maximum number of alerts to return</param>
		/// <returns>Returns an AlertCollection</returns>
		public AlertCollection GetAlertsNow(int hoursBefore, int maxCountBefore)
		{
			// This uses local time and passes zero for both the hours and the count after the
			// baseline.
			return GetAlertsAtTime(DateTime.Now, hoursBefore, maxCountBefore, 0, 0);
		}
	}
}
