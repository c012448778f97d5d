using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="AlertCollection"/> interface declarations.
	/// </summary>
	[Guid("9A08065D-5746-4B50-8697-3E60AA642CE3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IAlertCollection
	{
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the item at the index.
		/// </summary>
		Alert this[int index] { get; }

		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		Alert this[string index] { get; }

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		bool Contains(Alert item);

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		int IndexOf(Alert item);

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		IEnumerator<Alert> GetEnumerator();
	}
}
