using System.Runtime.InteropServices;
using VideoOS.Sdk.Central.ComInterfaces;

namespace VideoOS.Sdk.Central
{
	/// <summary>
	/// A camera or an audio device of the system that <see cref="Central"/> watches.
	/// </summary>
	[Guid("C32C766C-A1BF-4C79-9595-88B1F3EEBB35"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CentralDevice : ICentralDevice
	{
		private string _id;
		private string _name;
		private Central.DeviceType _deviceType;

		internal CentralDevice(string id, string name, Central.DeviceType deviceType)
		{
			_id = id;
			_name = name;
			_deviceType = deviceType;
		}

		/// <summary>
		/// The guid of the device.
		/// </summary>
		public string guid
		{
			get { return _id; }
		}

		/// <summary>
		/// The device name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// The device identifier (guid) as string.
		/// </summary>
		public string Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Camera or microphone.
		/// </summary>
		public Central.DeviceType DeviceType
		{
			get { return _deviceType; }
		}
	}
}
