using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// Description of the output devices.
	/// The OutputDeviceCollection has all OutputDevice objects for a SystemInfo.
	/// </summary>
	[Guid("068B00F7-5D61-44ca-9116-BFE9A619CAF9")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class OutputDeviceCollection : ComInterfaces.IOutputDeviceCollection
	{
		/// <summary>
		/// Built only at construction; there is no way to add, remove or clear items afterwards, so
		/// the lists reflect the configuration at that time.
		/// </summary>
		private SystemInfo _systemInfo;
		private List<OutputDevice> _list = new List<OutputDevice>();
		/// <summary>
		/// One entry per device under its Id, FullName and Name. A later device with the same Name
		/// or FullName replaces the earlier entry, while both stay in _list.
		/// </summary>
		private Dictionary<string, OutputDevice> _names = new Dictionary<string, OutputDevice>();

		internal OutputDeviceCollection(SystemInfo systemInfo)
		{
			_systemInfo = systemInfo;
			if (_systemInfo.ConfigurationInfo != null)
				CreateOutputCollection();
		}

		/// <summary>
		/// Configuration items are loaded first by the chained constructor. XML outputs with the
		/// same Id then replace them, so the XML wins on a clash.
		/// </summary>
		internal OutputDeviceCollection(SystemInfo systemInfo, XmlElement node)
			: this(systemInfo)
		{
			XmlNodeList nodes = node.SelectNodes(".//output");
			foreach (XmlElement outputNode in nodes)
			{
				OutputDevice outputDevice = new OutputDevice(_systemInfo, outputNode);
				// A repeated Id removes the earlier device from _list, so it stays at most once
				// and the newer one goes to the end. Its old Name and FullName keys stay until
				// overwritten and may still point to the removed device.
				if (_names.ContainsKey(outputDevice.Id))
					_list.Remove(_names[outputDevice.Id]);
				_list.Add(outputDevice);
				// The Id key is written first, so if a Name equals another device's Id, the later
				// assignments overwrite that Id key.
				_names[outputDevice.Id] = outputDevice;
				_names[outputDevice.FullName] = outputDevice;
				_names[outputDevice.Name] = outputDevice;
			}
		}

		internal void CreateOutputCollection()
		{
			OutputDevice outputDevice;
			// Outputs are listed recorder by recorder, in the order the configuration gives them.
			foreach (VideoOS.Common.Proxy.Server.RecorderInfo rec in _systemInfo.ConfigurationInfo.Recorders)
			{
				foreach (VideoOS.Common.Proxy.Server.OutputInfo output in rec.Outputs)
				{
					outputDevice = new OutputDevice(_systemInfo, output, rec);
					if (_names.ContainsKey(outputDevice.Id))
						_list.Remove(_names[outputDevice.Id]);
					_list.Add(outputDevice);
					_names[outputDevice.Id] = outputDevice;
					_names[outputDevice.FullName] = outputDevice;
					_names[outputDevice.Name] = outputDevice;
				}
			}
		}
		#region IList Members

		/// <summary>
		/// Determines the index of a specific item in the collection.
		/// See IList.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(OutputDevice item)
		{
			return _list.IndexOf(item);
		}

		void IList<OutputDevice>.Insert(int index, OutputDevice item)
		{
			throw new NotSupportedException();
		}

		void IList<OutputDevice>.RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the element at the specified index in the collection.
		/// If the index equals or exceeds the number of items in the collection, argument out of range exception is thrown.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public OutputDevice this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				throw new NotSupportedException();
			}
		}


		/// <summary>
		/// Gets random access to this collection by name
		/// </summary>
		/// <param name="index">The name</param>
		/// <returns></returns>
		public OutputDevice this[string index]
		{
			get
			{
				// An unknown key throws KeyNotFoundException. Call Contains(string) first to test
				// without catching.
				return _names[index];
			}
		}

		#endregion

		#region ICollection Members

		void ICollection<OutputDevice>.Add(OutputDevice item)
		{
			throw new NotSupportedException();
		}

		void ICollection<OutputDevice>.Clear()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Determines whether the collection contains a specific item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(OutputDevice item)
		{
			return _list.Contains(item);
		}

		/// <summary>
		/// Determines whether the collection contains an item with this name.
		/// </summary>
		/// <param name="item">The name of the item</param>
		/// <returns></returns>
		public bool Contains(string item)
		{
			// This looks up the same keys as the string indexer, that is Id, FullName or Name.
			return _names.ContainsKey(item);
		}

		void ICollection<OutputDevice>.CopyTo(OutputDevice[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Gets a value for the number of items in the collection.
		/// </summary>
		public int Count
		{
			get { return _list.Count; }
		}

		bool ICollection<OutputDevice>.IsReadOnly
		{
			get { return true; }
		}

		bool ICollection<OutputDevice>.Remove(OutputDevice item)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Gets an enumerator to access all objects in the collection.
		/// </summary>
		/// <returns></returns>
		public IEnumerator<OutputDevice> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		#endregion
	}

	/// <summary>
	/// Description of the audio devices.
	/// The AudioDeviceCollection has all AudioDevice objects for a SystemInfo.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("089D9E28-5C54-450a-81D1-725A062FB6FF")]
	public class AudioDeviceCollection : ComInterfaces.IAudioDeviceCollection
	{
		private SystemInfo _systemInfo;
		private List<AudioDevice> _list = new List<AudioDevice>();
		private Dictionary<string, AudioDevice> _names = new Dictionary<string, AudioDevice>();
		
		internal AudioDeviceCollection(SystemInfo systemInfo)
		{
			_systemInfo = systemInfo;
			if (_systemInfo.ConfigurationInfo != null)
				CreateAudioDeviceCollection();
		}

		/// <summary>
		/// Same order as OutputDeviceCollection: configuration first, then XML audiodevice
		/// elements, and these replace items that share an Id.
		/// </summary>
		internal AudioDeviceCollection(SystemInfo systemInfo, XmlElement node)
			: this(systemInfo)
		{
			XmlNodeList nodes = node.SelectNodes(".//audiodevice");
			foreach (XmlElement audiodeviceNode in nodes)
			{
				AudioDevice audioDevice = new AudioDevice(_systemInfo, audiodeviceNode);
				// Duplicate Ids keep one list entry, placed at the end. Stale Name and FullName
				// keys of the replaced device can remain.
				if (_names.ContainsKey(audioDevice.Id))
					_list.Remove(_names[audioDevice.Id]);
				_list.Add(audioDevice);
				_names[audioDevice.Id] = audioDevice;
				_names[audioDevice.FullName] = audioDevice;
				_names[audioDevice.Name] = audioDevice;
			}
		}

		internal void CreateAudioDeviceCollection()
		{
			AudioDevice audioDevice;
			foreach (VideoOS.Common.Proxy.Server.RecorderInfo rec in _systemInfo.ConfigurationInfo.Recorders)
			{
				foreach (VideoOS.Common.Proxy.Server.MicrophoneInfo mic in rec.Microphones)
				{
					audioDevice = new AudioDevice(_systemInfo, mic, rec);
					if (_names.ContainsKey(audioDevice.Id))
						_list.Remove(_names[audioDevice.Id]);
					_list.Add(audioDevice);
					_names[audioDevice.Id] = audioDevice;
					_names[audioDevice.FullName] = audioDevice;
					_names[audioDevice.Name] = audioDevice;
				}
			}
		}
		#region IList Members

		/// <summary>
		/// Determines the index of a specific item in the collection.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(AudioDevice item)
		{
			return _list.IndexOf(item);
		}

		void IList<AudioDevice>.Insert(int index, AudioDevice item)
		{
			throw new NotSupportedException();
		}

		void IList<AudioDevice>.RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the element at the specified index in the collection.
		/// See IList for further information.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public AudioDevice this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets random access to this collection by name
		/// </summary>
		/// <param name="index">The name</param>
		/// <returns></returns>
		public AudioDevice this[string index]
		{
			get
			{
				// Throws KeyNotFoundException for an unknown Id, FullName or Name.
				return _names[index];
			}
		}
		#endregion

		#region ICollection Members

        void ICollection<AudioDevice>.Add(AudioDevice item)
		{
			throw new NotSupportedException();
		}

        void ICollection<AudioDevice>.Clear()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Determines whether the collection contains a specific item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(AudioDevice item)
		{
			return _list.Contains(item);
		}

		/// <summary>
		/// Determines whether the collection contains an item with this name.
		/// </summary>
		/// <param name="item">The name of the item</param>
		/// <returns></returns>
		public bool Contains(string item)
		{
			return _names.ContainsKey(item);
		}

        void ICollection<AudioDevice>.CopyTo(AudioDevice[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Gets a value for the number of items in the collection.
		/// </summary>
		public int Count
		{
			get { return _list.Count; }
		}

        bool ICollection<AudioDevice>.IsReadOnly
		{
			get { return true; }
		}

        bool ICollection<AudioDevice>.Remove(AudioDevice item)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Gets an enumerator to access all objects in the collection.
		/// </summary>
		/// <returns></returns>
        public IEnumerator<AudioDevice> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		#endregion
    }

	/// <summary>
	/// Provides data of a PresetPosition.
	/// This object support ConfigurationRead.
	/// </summary>
	[Guid("37188E72-8DB6-400f-8D91-E978A3BF4986")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class Preset : ComInterfaces.IPreset
	{
		/// <summary>
		/// Exactly one source is set. When _node is set it is used, otherwise the three proxy infos
		/// are.
		/// </summary>
		private XmlElement _node;
		private SystemInfo _systemInfo;
		private VideoOS.Common.Proxy.Server.PresetInfo _presetInfo;
		private VideoOS.Common.Proxy.Server.CameraInfo _cameraInfo;
		private VideoOS.Common.Proxy.Server.RecorderInfo _recorderInfo;

		internal Preset(SystemInfo systemInfo, XmlElement node)
		{
			_systemInfo = systemInfo;
			_node = node;
		}

        internal Preset(SystemInfo systemInfo, VideoOS.Common.Proxy.Server.PresetInfo presetInfo, VideoOS.Common.Proxy.Server.CameraInfo cameraInfo, VideoOS.Common.Proxy.Server.RecorderInfo recorderInfo)
        {
            _systemInfo = systemInfo;
            _presetInfo = presetInfo;
            _cameraInfo = cameraInfo;
            _recorderInfo = recorderInfo;
        }
        #region Public properties

		/// <summary>
		/// Gets the full name of the position (with parent names).
		/// </summary>
		public string FullName
		{
			get
			{
				// Example: a camera with FullName "Rec1.Cam1" and a preset "Door" give
				// "Rec1.Cam1.Door". This builds a new Camera on each call.
				return this.Camera.FullName + "." + this.Name;
			}
		}

		/// <summary>
		/// Gets the name of the preposition.
		/// </summary>
		public string Name
		{
			get
			{
                // In XML form the preset name is the element's text content.
                if (_node != null)
                    return _node.InnerText;
				else
                    return _presetInfo.Name;
			}
		}

		/// <summary>
		/// Gets the camera this preposition belongs to.
		/// </summary>
		public Camera Camera
		{
			get
			{
                if (_node != null)
                {
                    // The camera element is expected two levels above the preset element. Another
                    // XML shape gives null here or throws on a missing parent.
                    XmlElement parent = _node.ParentNode.ParentNode as XmlElement;
                    // A new Camera is created on every access, so two reads never return the same
                    // instance.
                    return new Camera(_systemInfo, parent);
                }
                else
                    return new Camera(_systemInfo, _cameraInfo, _recorderInfo);
			}
		}

		/// <summary>
		/// Gets the recorder this preposition belongs to.
		/// </summary>
		public Recorder Recorder
		{
            get 
			{
                if (_node != null)
                {
                    // The recorder element is expected four levels above the preset element, which
                    // is two above the camera element.
                    XmlElement parent = _node.ParentNode.ParentNode.ParentNode.ParentNode as XmlElement;
                    return new Recorder(_systemInfo, parent);
                }
                else
                    return new Recorder(_systemInfo, _recorderInfo);
			}
		}
         #endregion

        #region Public methods
        /// <summary>
		/// Calls the recorder to move the camera to this preposition.
		/// </summary>
		public void MoveTo()
		{
			// The move is requested by preset name, so it goes through the camera's name lookup
			// and not any preset id.
			this.Camera.MoveToPreset(this.Name);
		}
		#endregion 
	}
}
