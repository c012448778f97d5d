using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="SequenceCollection"/> interface declarations.
	/// </summary>
	[Guid("FFE61D2B-BD05-466F-B8AD-17D4397F6E28")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ISequenceCollection
	{
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the item at the index.
		/// </summary>
		Sequence this[int index] { get; }

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		bool Contains(Sequence item);

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		int IndexOf(Sequence item);

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		IEnumerator<Sequence> GetEnumerator();
	}
}
