using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="RecorderCollection"/> interface declarations.
	/// </summary>
	[Guid("46FE0AA2-399D-42B1-98F4-1A95A502BF65")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IRecorderCollection
	{
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the item at the index.
		/// </summary>
		Recorder this[int index] { get; }

		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		Recorder this[string index] { get; }

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		bool Contains(Recorder item);

		/// <summary>
		/// Returns true if an item with this Id, FullName or Name is in the collection.
		/// </summary>
		bool Contains(string item);

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		int IndexOf(Recorder item);

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		IEnumerator<Recorder> GetEnumerator();
	}
}
