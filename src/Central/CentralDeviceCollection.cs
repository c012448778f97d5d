using System.Collections.Generic;
using System.Runtime.InteropServices;
using VideoOS.Sdk.Central.ComInterfaces;

namespace VideoOS.Sdk.Central
{
	/// <summary>
	/// The devices that <see cref="Central"/> found at one read of the configuration.
	/// </summary>
	[Guid("453DB197-9901-4B45-9F72-CD0B75B689D1"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CentralDeviceCollection : ICentralDeviceCollection
	{
		private List<CentralDevice> _list;

		internal CentralDeviceCollection(List<CentralDevice> devices)
		{
			_list = devices;
		}

		/// <summary>
		/// Returns the count of devices.
		/// </summary>
		public int Count
		{
			get { return _list.Count; }
		}

		/// <summary>
		/// Returns the device at the given index.
		/// </summary>
		public CentralDevice this[int index]
		{
			get { return _list[index]; }
		}

		/// <summary>
		/// Returns true if the device is in the collection.
		/// </summary>
		public bool Contains(CentralDevice item)
		{
			return _list.Contains(item);
		}

		/// <summary>
		/// Returns the index of the given device, or -1.
		/// </summary>
		public int IndexOf(CentralDevice item)
		{
			return _list.IndexOf(item);
		}

		/// <summary>
		/// Returns a enumerator.
		/// </summary>
		public IEnumerator<CentralDevice> GetEnumerator()
		{
			return _list.GetEnumerator();
		}
	}
}
