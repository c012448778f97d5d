using System;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.Central.ComInterfaces
{
	/// <summary>
	/// The <see cref="CentralDevice"/> interface declarations.
	/// </summary>
	[Guid("72CA8348-5A7D-4467-9E6F-18916CC17741")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICentralDevice
	{
		/// <summary>
		/// The guid of the camera.
		/// </summary>
		string guid { get; }

		/// <summary>
		/// The camera name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The camera identifier (guid) as string.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// The the Device type of the device element. 
		/// The device can be either camera or microphone.
		/// </summary>
		Central.DeviceType DeviceType { get; }
	}
}
