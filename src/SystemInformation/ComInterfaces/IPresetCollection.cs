using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="PresetCollection"/> interface declarations.
	/// </summary>
	[Guid("61C7DAAB-4096-4F16-A519-8B2E730670F4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IPresetCollection
	{
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the item at the index.
		/// </summary>
		Preset this[int index] { get; }

		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		Preset this[string index] { get; }

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		bool Contains(Preset item);

		/// <summary>
		/// Returns true if an item with this Id, FullName or Name is in the collection.
		/// </summary>
		bool Contains(string item);

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		int IndexOf(Preset item);

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		IEnumerator<Preset> GetEnumerator();
	}
}
