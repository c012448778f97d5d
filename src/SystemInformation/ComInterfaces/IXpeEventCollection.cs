using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="XpeEventCollection"/> interface declarations.
	/// </summary>
	[Guid("B4857114-7155-4483-B40D-B76DB0294679")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IXpeEventCollection
	{
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the item at the index.
		/// </summary>
		XpeEvent this[int index] { get; }

		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		XpeEvent this[string index] { get; }

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		bool Contains(XpeEvent item);

		/// <summary>
		/// Returns true if an item with this Id, FullName or Name is in the collection.
		/// </summary>
		bool Contains(string item);

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		int IndexOf(XpeEvent item);

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		IEnumerator<XpeEvent> GetEnumerator();
	}
}
