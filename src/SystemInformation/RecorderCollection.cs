using System;
using System.Collections.Generic;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using System.Xml;
using System.Runtime.InteropServices;
using StringCollection = System.Collections.Specialized.StringCollection;

namespace VideoOS.Sdk.SystemInformation
{
    /// <summary>
    /// A IList with all detected <see cref="Recorder">Recording servers</see> in a collection
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("1148C520-DB7A-4151-A43E-E37C81E67DA3")]
    public class RecorderCollection : IRecorderCollection, IList<Recorder>
    {
        private SystemInfo _systemInfo;

        private List<Recorder> _list = new List<Recorder>();
        /// <summary>
        /// Lookup by both Id and Name in one map. A recorder whose name equals another recorder's
        /// Id replaces that entry.
        /// </summary>
        private Dictionary<string, Recorder> _names = new Dictionary<string, Recorder>();

        /// <summary>
        /// Create a new <see cref="RecorderCollection" />
        /// </summary>
        internal RecorderCollection(SystemInfo systemInfo)
        {
            _systemInfo = systemInfo;
            // Without configuration the list starts empty, and the XML constructor can still fill
            // it.
            if (_systemInfo.ConfigurationInfo != null)
            {
                CreateRecorderCollection();
            }
        }
        /// <summary>
        /// Create a new <see cref="RecorderCollection" />
        /// </summary>
        /// <param name="node">An Xml node containing the recorders</param>
        internal RecorderCollection(SystemInfo systemInfo, XmlElement node)
            : this(systemInfo)
        {
            // Recorders from XML are merged after any recorders taken from ConfigurationInfo. A
            // matching Id replaces the earlier entry.
            XmlNodeList recorders = node.SelectNodes("engines/engine");
            Recorder recorder;
            foreach (XmlElement recorderElement in recorders)
            {
                recorder = new Recorder(_systemInfo, recorderElement);
                // Duplicate Ids: the later recorder replaces the earlier one in _list, so Count
                // counts distinct Ids. The old Name key still points to the replaced recorder
                // unless the name matches.
                if (_names.ContainsKey(recorder.Id))
                {
                    _list.Remove(_names[recorder.Id]);
                }
                _list.Add(recorder);
                _names[recorder.Id] = recorder;
                _names[recorder.Name] = recorder;
            }
        }

        /// <summary>
        /// Add <see cref="Recorder"/> items
        /// from the <see cref="SystemInfo.ConfigurationInfo">ConfigurationInfo</see> if defined
        /// Called when the <see cref="SystemInfo.ConfigurationInfo">ConfigurationInfo</see> is changed from NULL 
        /// </summary>
        internal void CreateRecorderCollection()
        {
            // Items already present are not cleared, so calling this again re-adds recorders, with
            // an Id match replacing the old one.
            Recorder recorder;

            // Precondition: ConfigurationInfo must be non-null. The constructor checks this before
            // calling.
            foreach (RecorderInfo recorderInfo in _systemInfo.ConfigurationInfo.Recorders)
            {
                recorder = new Recorder(_systemInfo, recorderInfo);
                if (_names.ContainsKey(recorder.Id)) 
                {
                    _list.Remove(_names[recorder.Id]);
                }
                _list.Add(recorder);
                _names[recorder.Id] = recorder;
                _names[recorder.Name] = recorder;
            }            
        }


        /// <summary>
        /// Gets the zero-based index of the specified element.
        /// </summary>
        /// <param name="item">The item to look for</param>
        /// <returns>-1 if the item is not found in the list - otherwise the index of the item or one of the items 
        /// with equal value if the list contains more then 1 copy of the item.</returns>
        public int IndexOf(Recorder item)
        {
            return _list.IndexOf(item);
        }

        /// <summary>
        /// The collection is read-only to callers. All mutating IList/ICollection members throw
        /// NotSupportedException.
        /// </summary>
        void IList<Recorder>.Insert(int index, Recorder item)
        {
            throw new NotSupportedException();
        }

        void IList<Recorder>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the <see cref="Recorder"/> at a specific index 
        /// </summary>
        /// <param name="index">The index containting the <see cref="Recorder"/> to get</param>
        /// <returns>A <see cref="Recorder"/> object</returns>
        public Recorder this[int index]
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
        /// Get the <see cref="Recorder"/> with the specified name 
        /// </summary>
        /// <param name="index">The name of the <see cref="Recorder"/> to get</param>
        /// <returns>A <see cref="Recorder"/> object</returns>
        public Recorder this[string index]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown Id or name; call Contains(string)
                // first to avoid it.
                return _names[index];
            }
        }

        void ICollection<Recorder>.Add(Recorder item)
        {
            throw new NotSupportedException();
        }

        void ICollection<Recorder>.Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Indicates if the collection contains a specific <see cref="Recorder"/>
        /// </summary>
        /// <param name="item">The <see cref="Recorder"/> to look for</param>
        /// <returns>True if the collection contains the recorder; otherwise False</returns>
        public bool Contains(Recorder item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Indicates if the collection contains a specific <see cref="Recorder"/>
        /// </summary>
        /// <param name="item">The name of the <see cref="Recorder"/> to look for</param>
        /// <returns>True if the collection contains the recorder; otherwise False</returns>
        public bool Contains(string item)
        {
            return _names.ContainsKey(item);
        }

        void ICollection<Recorder>.CopyTo(Recorder[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The number of <see cref="Recorder"/> in the collection
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        bool ICollection<Recorder>.IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<Recorder>.Remove(Recorder item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get an enumerator for enumerating the collection
        /// </summary>
        /// <returns>An IEnumerator of <see cref="Recorder"/></returns>
        public IEnumerator<Recorder> GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
