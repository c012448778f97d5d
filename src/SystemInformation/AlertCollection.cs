using System;
using System.Collections;
using System.Collections.Generic;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using System.Runtime.InteropServices;
namespace VideoOS.Sdk.SystemInformation
{
    /// <summary>
    /// A collection of <see cref="Alert"/>
    /// </summary>
    [GuidAttribute("98326EEE-8B00-4104-B9D2-4B9D7FB3DC0C"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class AlertCollection : IAlertCollection, IList<Alert>
    {
        /// <summary>
        /// Stays null when either constructor returns early, or when the parameterless constructor
        /// is used.
        /// </summary>
        private SystemInfo _systemInfo;

        /// <summary>
        /// Appends occurrences without de-duplication and without adding name keys, so this[string]
        /// cannot find them. A null array throws.
        /// </summary>
        internal void CreateAlertCollection(AlertOccurrence[] alerts)
        {
            Alert alert;
            foreach (AlertOccurrence alertOccurrence in alerts)
            {
                alert = new Alert(alertOccurrence.AlertId, alertOccurrence.Time);
                _list.Add(alert);
            }
        }

        private List<Alert> _list = new List<Alert>();
        private Dictionary<string, Alert> _names = new Dictionary<string, Alert>();

        /// <summary>
        /// Construct an <see cref="AlertCollection"/>
        /// </summary>
        internal AlertCollection()
        { }
        /// <summary>
        /// Construct an <see cref="AlertCollection"/> containing all available <see cref="Alert"/>s
        /// </summary>
        internal AlertCollection(SystemInfo systemInfo)
        {
            // With no system or configuration the collection is left empty instead of throwing.
            if (systemInfo == null)
            {
                return;
            }
            if (systemInfo.ConfigurationInfo == null)
            {
                return;
            }
            _systemInfo = systemInfo;

            Alert alert;
            foreach (AlertTypeInfo alertTypeInfo in _systemInfo.ConfigurationInfo.AlertTypes)
            {
                // DateTime.MinValue marks an alert type rather than a timed occurrence.
                alert = new Alert(alertTypeInfo.AlertTypeId, DateTime.MinValue, _systemInfo);
                _list.Add(alert);
                // Keyed by both type name and Id text. A duplicate type name keeps the last alert,
                // but _list keeps every entry, so Count can exceed the number of distinct names.
                _names[alertTypeInfo.Name] = alert;
                _names[alertTypeInfo.AlertTypeId.ToString()] = alert;
            }
       }
    
        #region IList<Alert> Members

        /// <summary>
        /// Gets the zero-based index of the specified element.
        /// </summary>
        /// <param name="item">The item to look for</param>
        /// <returns>-1 if the item is not found in the list - otherwise the index of the item or one of the items 
        /// with equal value if the list contains more then 1 copy of the item.</returns>
        public int IndexOf(Alert item)
        {
            return _list.IndexOf(item);
        }

        void IList<Alert>.Insert(int index, Alert item)
        {
            throw new NotSupportedException();
        }

        void IList<Alert>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the <see cref="Alert"/> at a specific index 
        /// </summary>
        /// <param name="index">The index containting the <see cref="Alert"/> to get</param>
        /// <returns>A <see cref="Alert"/> object</returns>
        public Alert this[int index]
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
        /// Get the <see cref="Alert"/> with the specified name 
        /// </summary>
        /// <param name="index">The name of the <see cref="Alert"/> to get</param>
        /// <returns>A <see cref="Alert"/> object</returns>
        public Alert this[string index]
        {
            get
            {
                // An unknown key throws KeyNotFoundException. There is no Contains(string) here to
                // check first.
                return _names[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        void ICollection<Alert>.Add(Alert item)
        {
            throw new NotSupportedException();
        }

        void ICollection<Alert>.Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Indicates if the collection contains a specific <see cref="Alert"/>
        /// </summary>
        /// <param name="item">The <see cref="Alert"/> to look for</param>
        /// <returns>True if the collection contains the alert; otherwise False</returns>
        public bool Contains(Alert item)
        {
            return _list.Contains(item);
        }

        void ICollection<Alert>.CopyTo(Alert[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The number of <see cref="Alert"/> in the collection
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        bool ICollection<Alert>.IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<Alert>.Remove(Alert item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get an enumerator for enumerating the collection
        /// </summary>
        /// <returns>An IEnumerator of <see cref="Alert"/></returns>
        public IEnumerator<Alert> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        #endregion
    }
}
