using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.SystemInformation
{
	///<summary>
	/// Information about a camera
	///</summary>
	[Guid("DA1C6166-DAC9-4DBE-B8AC-A65E54CC9DF2"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class Camera : ICamera
	{
		/// <summary>
		/// The camera element when built from the system-information XML; otherwise the two infos are used.
		/// </summary>
		private XmlElement _node;
		private SystemInfo _systemInfo;
		private CameraInfo _cameraInfo;
		private RecorderInfo _recorderInfo;

		internal Camera(SystemInfo systemInfo, XmlElement node)
		{
			_systemInfo = systemInfo;
			_node = node;
		}

		internal Camera(SystemInfo systemInfo, CameraInfo cameraInfo, RecorderInfo recorderInfo)
		{
			_systemInfo = systemInfo;
			_cameraInfo = cameraInfo;
			_recorderInfo = recorderInfo;
		}

		/// <summary>
		/// Identification of the camera.
		/// </summary>
		public string Id
		{
			get
			{
				if (_node != null)
					return _node["guid"].InnerText;
				else
					return _cameraInfo.DeviceId.ToString();
			}
		}

		/// <summary>
		/// Name of the camera.
		/// </summary>
		public string Name
		{
			get
			{
				if (_node != null)
					return _node["displayname"].InnerText;
				else
					return _cameraInfo.Name;
			}
		}

		/// <summary>
		/// Fullname of the camera - <see cref="Recorder.Name">Recording server name</see> "." <see cref="Name">Camera name</see>
		/// </summary>
		public string FullName
		{
			get { return Recorder.Name + "." + Name; }
		}

		/// <summary>
		/// Hostname or IP address of the camera's recording server.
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
		/// TCP port of the camera's recording server.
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
		/// The <see cref="Recorder"/> of the camera; in the XML the engine element is two levels above the camera.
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
		/// The PTZ presets of the camera.
		/// </summary>
		public PresetCollection Presets
		{
			get
			{
				if (_node != null)
					return new PresetCollection(_systemInfo, _node);
				else
					return new PresetCollection(_systemInfo, _cameraInfo, _recorderInfo);
			}
		}

		/// <summary>
		/// Asks the recording server to move the camera to the preset with this name.
		/// </summary>
		public void MoveToPreset(string presetName)
		{
			Recorder.Service.PtzMoveToPreset(_systemInfo.Token, new Guid(Id), presetName);
		}

		/// <summary>
		/// Gets the recorded sequences of the camera around a time.
		/// </summary>
		/// <param name="time">Time to search from, back and ahead</param>
		/// <param name="hoursBefore">The number of hours before time to search</param>
		/// <param name="maxCountBefore">The maximum number of sequences before time</param>
		/// <param name="hoursAfter">The number of hours after time to search</param>
		/// <param name="maxCountAfter">The maximum number of sequences after time</param>
		/// <returns>The sequences in time order</returns>
		public SequenceCollection GetSequencesAtTime(DateTime time, int hoursBefore, int maxCountBefore, int hoursAfter, int maxCountAfter)
		{
			TimeDuration spanBefore = new TimeDuration();
			spanBefore.MicroSeconds = new TimeSpan(hoursBefore, 0, 0).Ticks / 10;
			TimeDuration spanAfter = new TimeDuration();
			spanAfter.MicroSeconds = new TimeSpan(hoursAfter, 0, 0).Ticks / 10;
			SequenceCollection sequences = new SequenceCollection();
			sequences.CreateSequenceCollection(Recorder.Service.SequencesGetAroundWithSpan(_systemInfo.Token, new Guid(Id), time, spanBefore, maxCountBefore, spanAfter, maxCountAfter));
			return sequences;
		}
	}
}
