using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="SpeakerDeviceCollection"/> interface declarations.
	/// </summary>
	[Guid("C79D48E1-3E73-4542-9250-54DAC32BD1E7")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ISpeakerDeviceCollection
	{
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the item at the index.
		/// </summary>
		SpeakerDevice this[int index] { get; }

		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		SpeakerDevice this[string index] { get; }

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		bool Contains(SpeakerDevice item);

		/// <summary>
		/// Returns true if an item with this Id, FullName or Name is in the collection.
		/// </summary>
		bool Contains(string item);

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		int IndexOf(SpeakerDevice item);

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		IEnumerator<SpeakerDevice> GetEnumerator();
	}
}
