using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="AudioDeviceCollection"/> interface declarations.
	/// </summary>
	[Guid("BFE8ABA1-3711-4FC7-9AC2-9837CADDE15D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IAudioDeviceCollection : IList<AudioDevice>
	{
		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		AudioDevice this[string index] { get; }

		/// <summary>
		/// Returns true if an item with this Id, FullName or Name is in the collection.
		/// </summary>
		bool Contains(string item);
	}
}
