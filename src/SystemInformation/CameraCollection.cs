using System;
using System.Collections;
using System.Collections.Generic;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation.ComInterfaces;
using System.Xml;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation
{
    /// <summary>
    /// A IList collection containing detected <see cref="Camera">Cameras</see>
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("E730F167-6555-4138-ADAC-AA8AD04687F3")]
    public class CameraCollection : ICameraCollection, IList<Camera>
    {
        private SystemInfo _systemInfo;

        private List<Camera> _list = new List<Camera>();

        /// <summary>
        /// One map keyed by Id, FullName and Name. Equal names across recorders resolve to
        /// whichever camera was added last.
        /// </summary>
        Dictionary<string, Camera> _names = new Dictionary<string, Camera>();

        /// <summary>
        /// Create a new <see cref="CameraCollection"/> object that will detect all <see cref="Camera">Cameras</see>
        /// </summary>
        /// <param name="systemInfo">Point to the <see cref="SystemInfo"/> that will be updated in case of a change</param>
        internal CameraCollection(SystemInfo systemInfo)
        {
            _systemInfo = systemInfo;
            // A null systemInfo is tolerated here, unlike in RecorderCollection.
            if (_systemInfo != null && _systemInfo.ConfigurationInfo != null)
            {
                CreateCameraCollection();
            }
        }
        
        /// <summary>
        /// Create a new <see cref="CameraCollection"/> based on an Xml element
        /// </summary>
        /// <param name="node">The Xml element containing the cameras</param>
        internal CameraCollection(SystemInfo systemInfo, XmlElement node) : this(systemInfo)
        {
            // ".//camera" matches cameras at any depth under node, not just direct children.
            XmlNodeList cameras = node.SelectNodes(".//camera");
            Camera camera;
            foreach (XmlElement cameraElement in cameras)
            {
                camera = new Camera(systemInfo, cameraElement);
                // An Id seen earlier replaces that camera in _list. Older FullName and Name keys
                // keep pointing to the removed camera unless a new key overwrites them.
                if (_names.ContainsKey(camera.Id))
                {
                    _list.Remove(_names[camera.Id]);
                }
                _list.Add(camera);
                _names[camera.Id] = camera;
                _names[camera.FullName] = camera;      
                // Short Name goes in last, so it can overwrite an Id or FullName key of the same
                // text from another camera.
                _names[camera.Name] = camera;          
            }
        }
        
        /// <summary>
        /// Detects available camers
        /// </summary>
        internal void CreateCameraCollection()
        {
            Camera camera;

            // Flattens cameras from every recorder into one list. Precondition: ConfigurationInfo
            // is non-null.
            foreach (VideoOS.Common.Proxy.Server.RecorderInfo recorderInfo in _systemInfo.ConfigurationInfo.Recorders)
            {
                foreach (VideoOS.Common.Proxy.Server.CameraInfo cameraInfo in recorderInfo.Cameras)
                {
                    camera = new Camera(_systemInfo, cameraInfo, recorderInfo);
                    if (_names.ContainsKey(camera.Id))
                    {
                        _list.Remove(_names[camera.Id]);
                    }
                    _list.Add(camera);
                    _names[camera.Id] = camera;
                    _names[camera.FullName] = camera;
                    _names[camera.Name] = camera;          
                }
            }            
        }

        /// <summary>
        /// Create a new <see cref="CameraCollection"/> for a specific <see cref="Recorder"/> server
        /// </summary>
        /// <param name="systemInfo">Point to the <see cref="SystemInfo"/> that will be updated in case of a change</param>
        /// <param name="recorderInfo">Detect cameras in this Recording server</param>
        internal CameraCollection(SystemInfo systemInfo, RecorderInfo recorderInfo)
        {
            // This constructor does not chain to this(systemInfo), so _systemInfo stays null and
            // only this recorder's cameras are listed.
            Camera camera;
            foreach (CameraInfo cameraInfo in recorderInfo.Cameras)
            {
                camera = new Camera(systemInfo, cameraInfo, recorderInfo);
                if (_names.ContainsKey(camera.Id))
                {
                    _list.Remove(_names[camera.Id]);
                }
                _list.Add(camera);
                _names[camera.Id] = camera;
                _names[camera.FullName] = camera;
                _names[camera.Name] = camera;
            }
        }

        #region IList<Camera> Members

        /// <summary>
        /// Gets the zero-based index of the specified element.
        /// </summary>
        /// <param name="item">The item to look for</param>
        /// <returns>-1 if the item is not found in the list - otherwise the index of the item or one of the items 
        /// with equal value if the list contains more then 1 copy of the item.</returns>
        public int IndexOf(Camera item)
        {
            return _list.IndexOf(item);
        }

        void IList<Camera>.Insert(int index, Camera item)
        {
            throw new NotSupportedException();
        }

        void IList<Camera>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the <see cref="Camera"/> at a specific index 
        /// </summary>
        /// <param name="index">The index containting the <see cref="Camera"/> to get</param>
        /// <returns>A <see cref="Camera"/> object</returns>
        public Camera this[int index]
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
        /// Get the <see cref="Camera"/> with the specified name 
        /// </summary>
        /// <param name="index">The name of the <see cref="Camera"/> to get</param>
        /// <returns>A <see cref="Camera"/> object</returns>
        public Camera this[string index]
        {
            get
            {
                // Accepts an Id, a FullName such as "Server1.Cam1", or a plain Name. An unknown
                // key throws KeyNotFoundException.
                return _names[index];
            }
        }

        void ICollection<Camera>.Add(Camera item)
        {
            throw new NotSupportedException();
        }

        void ICollection<Camera>.Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Indicates if the collection contains a specific <see cref="Camera"/>
        /// </summary>
        /// <param name="item">The <see cref="Camera"/> to look for</param>
        /// <returns>True if the collection contains the camera; otherwise False</returns>
        public bool Contains(Camera item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Indicates if the collection contains a specific <see cref="Camera"/>
        /// </summary>
        /// <param name="item">The name of the <see cref="Camera"/> to look for</param>
        /// <returns>True if the collection contains the camera; otherwise False</returns>
        public bool Contains(string item)
        {
            return _names.ContainsKey(item);
        }

        void ICollection<Camera>.CopyTo(Camera[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The number of <see cref="Camera"/> in the collection
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        bool ICollection<Camera>.IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<Camera>.Remove(Camera item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get an enumerator for enumerating the collection
        /// </summary>
        /// <returns>An IEnumerator of <see cref="Camera"/></returns>
        public IEnumerator<Camera> GetEnumerator()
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
