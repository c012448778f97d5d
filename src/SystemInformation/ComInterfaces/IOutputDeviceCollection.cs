using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="OutputDeviceCollection"/> interface declarations.
	/// </summary>
	[Guid("B1E8390A-6CA7-42E2-B9B4-766F99F02D38")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IOutputDeviceCollection : IList<OutputDevice>
	{
		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		OutputDevice this[string index] { get; }

		/// <summary>
		/// Returns true if an item with this Id, FullName or Name is in the collection.
		/// </summary>
		bool Contains(string item);
	}
}
