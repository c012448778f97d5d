using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.Central.ComInterfaces
{
	/// <summary>
	/// The <see cref="CentralDeviceCollection"/> interface declarations.
	/// </summary>
	[Guid("C503157C-9813-48c6-92D0-917982379D78")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICentralDeviceCollection
	{
		#region COM Interface
		/// <summary>
		/// Returns the count of cameras. This is used with the collection 
		/// property of the <see cref="CentralDeviceCollection"/>.<br/>
		/// See also the <see cref="Contains(CentralDevice)"/> method for checking a camera.<br/>
		/// See also the <c>this[int index]</c> get method for accessing a camera by index.<br/>
		/// </summary>
		/// <returns>Returns the count of cameras.</returns>
		int Count { get; } 
		
		/// <summary>
		/// Returns the camera at the given index. The index must be between 0 and count-1. This is used with 
		/// the collection property of the Central <see cref="CentralDeviceCollection"/>.<br/>
		/// </summary>
		/// <returns>Returns a <see cref="CentralDevice"/>.</returns>
		CentralDevice this[int index] { get; } 
		#endregion

		/// <summary>
		/// Is the <see cref="CentralDevice"/> collection in the system.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>Returns true if <see cref="CentralDevice"/> is contained in SystemInfo.</returns>
		bool Contains(CentralDevice item);

		/// <summary>
		/// Returns the index of the given device.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>Returns the collection<see cref="CentralDevice"/> index for the given device. 
		/// The index can be used with the Camera collection as for example Cameras[index].</returns>
		int IndexOf(CentralDevice item);

		/// <summary>
		/// Returns a enumerator.
		/// </summary>
		/// <returns>Returns a enumerator.</returns>
		IEnumerator<CentralDevice> GetEnumerator();
	}
}
