namespace VideoOS.Sdk.SystemInformation
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	using VideoOS.Sdk.SystemInformation.ComInterfaces;
	using VideoOS.Common.Proxy.Server;

	/// <summary>
	/// Collection of Speaker Devices
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("E81FA55B-CA4A-4e14-AF8F-55C65B13C300")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SpeakerDeviceCollection : ISpeakerDeviceCollection, IList<SpeakerDevice>, ICollection<SpeakerDevice>, IEnumerable<SpeakerDevice>, System.Collections.IEnumerable
	{
		/// <summary>
		/// _list keeps one entry per device Id in insertion order, while _names maps Id, FullName
		/// and Name to the same device so the string indexer accepts any of the three.
		/// </summary>
		private SystemInfo _systemInfo;
		private List<SpeakerDevice> _list = new List<SpeakerDevice>(); 
		private Dictionary<string, SpeakerDevice> _names = new Dictionary<string, SpeakerDevice>();


		internal SpeakerDeviceCollection(SystemInfo systemInfo)
		{
			_systemInfo = systemInfo;

			// Without configuration info the collection is left empty rather than failing.
			if (_systemInfo.ConfigurationInfo != null)
				CreateSpeakerDeviceCollection();
		}
		
		/// <summary>
		/// Chains to the first constructor, so configured devices are loaded first; an XML device
		/// with the same Id then replaces the configured one.
		/// </summary>
		internal SpeakerDeviceCollection(SystemInfo systemInfo, XmlElement node):this(systemInfo)
		{
			// The ".//" path finds speakerdevice elements at any depth below node.
			XmlNodeList sNodes = node.SelectNodes(".//speakerdevice");

			foreach (XmlElement sNode in sNodes)
			{
				SpeakerDevice speakerDev = new SpeakerDevice(_systemInfo, sNode);
				// A device with an Id already present removes the earlier one from the list, and
				// the newer device goes to the end.
				if (_names.ContainsKey(speakerDev.Id))
					_list.Remove(_names[speakerDev.Id]);

				_list.Add(speakerDev);
				_names[speakerDev.Id]  = speakerDev;
				// Later assignments win, so when two devices share a Name or FullName, that key
				// resolves to the one added last.
				_names[speakerDev.FullName] = speakerDev;
				_names[speakerDev.Name] = speakerDev;
			}
		}

		internal void CreateSpeakerDeviceCollection()
		{
			SpeakerDevice speakerDev;
			foreach (RecorderInfo recorder in _systemInfo.ConfigurationInfo.Recorders)
			{
				foreach (SpeakerInfo speaker in recorder.Speakers)
				{
					speakerDev = new SpeakerDevice(_systemInfo, speaker, recorder);
					if (_names.ContainsKey(speakerDev.Id))
						_list.Remove(_names[speakerDev.Id]);

					_list.Add(speakerDev);
					_names[speakerDev.Id] = speakerDev;
					_names[speakerDev.FullName] = speakerDev;
					_names[speakerDev.Name] = speakerDev;
				}
			}
		}

		#region IList<SpeakerDevice> Members

		/// <summary>
		/// Determins a speaker devices index in the collection.
		/// </summary>
		public int IndexOf(SpeakerDevice item)
		{
			return _list.IndexOf(item);
		}
		
		/// <summary>
		/// Not supported
		/// </summary>
		void System.Collections.Generic.IList<SpeakerDevice>.Insert(int index, SpeakerDevice item)
		{
			// The collection is read-only once built, so every mutating member of the interfaces
			// throws.
			throw (new NotSupportedException());
		}

		/// <summary>
		/// Not supported
		/// </summary>
		void System.Collections.Generic.IList<SpeakerDevice>.RemoveAt(int index)
		{
			throw (new NotSupportedException());
		}

		/// <summary>
		/// Gets a speaker device by index.
		/// </summary>
		public SpeakerDevice this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				throw (new NotSupportedException());
			}
		}

		/// <summary>
		/// Gets a speaker device by full qualified name.
		/// </summary>
		/// <param name="index">Full qualified name for speaker device.</param>
		/// <returns>Speaker Device</returns>
		public SpeakerDevice this[string index]
		{
			get
			{
				// An unknown key throws KeyNotFoundException from the dictionary rather than
				// returning null.
				return _names[index];
			}
		}
		#endregion

		#region ICollection<SpeakerDevice> Members

		/// <summary>
		/// Not supported
		/// </summary>
		void System.Collections.Generic.ICollection<SpeakerDevice>.Add(SpeakerDevice item)
		{
			throw (new NotSupportedException());
		}

		/// <summary>
		/// Not supported
		/// </summary>
		void System.Collections.Generic.ICollection<SpeakerDevice>.Clear()
		{
			throw (new NotSupportedException());
		}

		/// <summary>
		/// Determins whether a speaker devices is containened in the collection
		/// </summary>
		/// <returns>true if the speaker device is containened in the collection</returns>
		public bool Contains(SpeakerDevice item)
		{
			return _list.Contains(item);
		}

		/// <summary>
		/// Determins whether a speaker devices are containened in the collection
		/// </summary>
		/// <param name="item">Full qualified name for speaker device.</param>
		/// <returns>true if the speaker device is containened in collection</returns>
		public bool Contains(string item)
		{
			// Matches an Id, FullName or Name, the same keys the string indexer accepts.
			return _names.ContainsKey(item);
		}

		void System.Collections.Generic.ICollection<SpeakerDevice>.CopyTo(SpeakerDevice[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// The current number of the speaker devices in the SpeakerDeviceCollection.
		/// </summary>
		public int Count
		{
			get { return _list.Count; }
		}

		bool System.Collections.Generic.ICollection<SpeakerDevice>.IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Not supported
		/// </summary>
		bool System.Collections.Generic.ICollection<SpeakerDevice>.Remove(SpeakerDevice item)
		{
			throw (new NotSupportedException());
		}
		#endregion

		#region IEnumerable<SpeakerDevice> Members

		/// <summary>
		/// Get the enumerator for this SpeakerDeviceCollection.
		/// </summary>
		/// <returns>Enumerator of that enumerates over "SpeakerDevice"</returns>
		public IEnumerator<SpeakerDevice> GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		#endregion
	}
}
