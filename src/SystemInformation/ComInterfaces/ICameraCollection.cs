using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="CameraCollection"/> interface declarations.
	/// </summary>
	[Guid("5D336F76-032D-4297-B8AD-800BBD9D4CDE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICameraCollection
	{
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the item at the index.
		/// </summary>
		Camera this[int index] { get; }

		/// <summary>
		/// Gets the item by Id, FullName or Name.
		/// </summary>
		Camera this[string index] { get; }

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		bool Contains(Camera item);

		/// <summary>
		/// Returns true if an item with this Id, FullName or Name is in the collection.
		/// </summary>
		bool Contains(string item);

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		int IndexOf(Camera item);

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		IEnumerator<Camera> GetEnumerator();
	}
}
