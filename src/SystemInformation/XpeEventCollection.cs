using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml;
using VideoOS.Sdk.SystemInformation;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using VideoOS.Common.Proxy.Server;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// XpeEventCollection (list with events for a camera).
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("0DEE8D08-B443-411d-BD25-573C75C12C9B"), ComVisible(true), ComSourceInterfaces(typeof(IXpeEventCollection))]
	public class XpeEventCollection : IXpeEventCollection, IList<XpeEvent>
	{
		private SystemInfo _systemInfo;
		private List<XpeEvent> _list = new List<XpeEvent>();
		/// <summary>
		/// Ids, full names and names share one key space. A later event with the same key
		/// overwrites the entry, so name lookups return the last event added.
		/// </summary>
		private Dictionary<string, XpeEvent> _names = new Dictionary<string, XpeEvent>();

		internal XpeEventCollection(SystemInfo systemInfo)
		{
			_systemInfo = systemInfo;

			// Without ConfigurationInfo no event types are added, and only events from
			// configuration XML can populate the collection.
			if (_systemInfo.ConfigurationInfo != null)
				CreateXpeEventCollection();
		}

		/// <summary>
		/// The chained constructor runs first, so configured event types are loaded before the XML
		/// events. An XML event with the same Id replaces the earlier one in the list.
		/// </summary>
		internal XpeEventCollection(SystemInfo systemInfo, XmlElement node)
			: this(systemInfo)
		{
			// Add the events found in the configuration xml
			XmlNodeList xmlList = node.SelectNodes(".//event");
			XpeEvent evt;
			foreach (XmlElement elem in xmlList)
			{
				evt = new XpeEvent(_systemInfo, elem);
				// Removing the earlier object keeps the list at one event per Id, in step with the
				// Id key.
				if (_names.ContainsKey(evt.Id))
					_list.Remove(_names[evt.Id]);
				
				_list.Add(evt);
				_names[evt.Id] = evt; // Both can contain the ID
				// For EventTypeInfo events FullName equals Name, so the same key is written twice.
				_names[evt.FullName] = evt;
				_names[evt.Name] = evt;
			}
		}

		internal void CreateXpeEventCollection()
		{ // Create eventcollection with SystemInfo.ConfigurationInfo
			XpeEvent evt;
			
			foreach (EventTypeInfo eventTypeInfo in _systemInfo.ConfigurationInfo.EventTypes)
			{
				evt = new XpeEvent(_systemInfo, eventTypeInfo);
				if (_names.ContainsKey(evt.Id))
					_list.Remove(_names[evt.Id]);

				_list.Add(evt);
				_names[evt.Id] = evt; // Both can contain the ID
				_names[evt.FullName] = evt;
				_names[evt.Name] = evt;
			}
		}

		#region IList<XpeEvent> Members

		/// <summary>
		/// Returns the index of item or -1 of not present
		/// </summary>
		/// <param name="item">item as <see cref="XpeEvent"/></param>
		/// <returns>index as <see cref="Int32"/></returns>
		public int IndexOf(XpeEvent item)
		{
			return _list.IndexOf(item);
		}

		/// <summary>
		/// Not Supported
		/// </summary>
		/// <param name="index">index as <see cref="Int32"/></param>
		/// <param name="item">item as <see cref="XpeEvent"/></param>
		void System.Collections.Generic.IList<XpeEvent>.Insert(int index, XpeEvent item)
		{
			// Callers get a read-only view, and entries are added only by the internal
			// constructors.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Not Supported
		/// </summary>
		/// <param name="index">index as <see cref="Int32"/></param>
		void System.Collections.Generic.IList<XpeEvent>.RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns the element of the collection
		/// </summary>
		/// <param name="index">index as <see cref="Int32"/></param>
		/// <returns>Returns the element of the collection</returns>
		public XpeEvent this[int index]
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
		/// Returns a event by its Guid, FullName or Name, example: a guid string, "DefaultRecording_Boardshow", "Demo_System.DefaultRecording_Boardshow"
		/// </summary>
		/// <param name="index">Guid or eventname or fullname as <see cref="String"/></param>
		/// <returns>Returns a event as <see cref="XpeEvent"/></returns>
		public XpeEvent this[string index]
		{
			get
			{
				// An unknown key throws KeyNotFoundException. Check with Contains(string) first.
				return _names[index];
			}
		}

		#endregion

		#region ICollection<XpeEvent> Members

		/// <summary>
		/// Not Supported
		/// </summary>
		/// <param name="item">item as <see cref="XpeEvent"/></param>
		void System.Collections.Generic.ICollection<XpeEvent>.Add(XpeEvent item)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Not Supported
		/// </summary>
		void System.Collections.Generic.ICollection<XpeEvent>.Clear()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns true if item is present
		/// </summary>
		/// <param name="item">item as <see cref="XpeEvent"/></param>
		/// <returns>Returns true if item is present</returns>
		public bool Contains(XpeEvent item)
		{
			return _list.Contains(item);
		}

		/// <summary>
		/// Returns true if item is present
		/// </summary>
		/// <param name="item">item as <see cref="String"/></param>
		/// <returns>Returns true if item is present</returns>
		public bool Contains(string item)
		{
			return _names.ContainsKey(item);
		}

		/// <summary>
		/// CopyTo as written
		/// </summary>
		/// <param name="array">array as <see cref="XpeEvent"/></param>
		/// <param name="arrayIndex">arrayIndex as <see cref="Int32"/></param>
		void System.Collections.Generic.ICollection<XpeEvent>.CopyTo(XpeEvent[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Returns the number of elements in the collection
		/// </summary>
		/// <returns>Returns the number of elements in the collection</returns>
		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

		/// <summary>
		/// Returns true
		/// </summary>
		/// <returns>Returns true</returns>
		bool System.Collections.Generic.ICollection<XpeEvent>.IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Not Supported
		/// </summary>
		/// <param name="item">item as <see cref="XpeEvent"/></param>
		/// <returns></returns>
		bool System.Collections.Generic.ICollection<XpeEvent>.Remove(XpeEvent item)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IEnumerable<XpeEvent> Members

		/// <summary>
		/// Returns the GetEnumerator
		/// </summary>
		/// <returns>Returns the GetEnumerator</returns>
		public IEnumerator<XpeEvent> GetEnumerator()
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
