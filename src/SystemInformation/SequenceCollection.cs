using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// SequenceCollection (list with video sequences).
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("0C9309C9-B805-45e3-BB26-65FBDF38808C"), ComVisible(true)]
	public class SequenceCollection : ISequenceCollection, IList<Sequence>
	{
		/// <summary>
		/// Callers get a read-only view. Entries come only from CreateSequenceCollection, in the
		/// recorder's order.
		/// </summary>
		private	List<Sequence> _list = new List<Sequence>();
		
		#region Internal methods
		/// <summary>
		/// This appends rather than replaces, so a second call adds the entries again. A null array
		/// throws.
		/// </summary>
		internal void CreateSequenceCollection(RecorderServices.SequenceEntry[] Sequences)
		{
			// Create sequencecollection from the recorder sequence entries
			Sequence sequence;

			foreach (RecorderServices.SequenceEntry seq in Sequences)
			{
				// Only the begin, trigger and end times are kept from each entry.
				sequence = new Sequence(seq.TimeBegin, seq.TimeTrigged, seq.TimeEnd);
				_list.Add(sequence);
			}
		}

		#endregion

		#region IList<Sequence> Members

		/// <summary>
		/// Returns the index of item or -1 of not present
		/// </summary>
		/// <param name="item">item as <see cref="Sequence"/></param>
		/// <returns>index as <see cref="Int32"/></returns>
		public int IndexOf(Sequence item)
		{
			// Lookups use Sequence's own equality, so a sequence with equal times may not count as
			// present.
			return _list.IndexOf(item);
		}

		/// <summary>
		/// Not Supported
		/// </summary>
		/// <param name="index">index as <see cref="Int32"/></param>
		/// <param name="item">item as <see cref="Sequence"/></param>
		void System.Collections.Generic.IList<Sequence>.Insert(int index, Sequence item)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Not Supported
		/// </summary>
		/// <param name="index">index as <see cref="Int32"/></param>
		void System.Collections.Generic.IList<Sequence>.RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns the element of the collection
		/// </summary>
		/// <param name="index">index as <see cref="Int32"/></param>
		/// <returns>Returns the element of the collection</returns>
		public Sequence this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				// Assignment is rejected because the collection is read-only.
				throw new NotSupportedException();
			}
		}

		#endregion

		#region ICollection<Sequence> Members

        /// <summary>
        /// Not Supported
        /// </summary>
        /// <param name="item">item as <see cref="Sequence"/></param>
		void System.Collections.Generic.ICollection<Sequence>.Add(Sequence item)
		{
			throw new NotSupportedException();
		}

        /// <summary>
        /// Not Supported
        /// </summary>
		void System.Collections.Generic.ICollection<Sequence>.Clear()
		{
			throw new NotSupportedException();
		}

        /// <summary>
        /// Returns true if item is present in collection
        /// </summary>
        /// <param name="item">Item as <see cref="Sequence"/></param>
        /// <returns>Returns true if item is present in collection</returns>
		public bool Contains(Sequence item)
		{
			return _list.Contains(item);
		}

        /// <summary>
        /// CopyTo as written
        /// </summary>
        /// <param name="array">array as <see cref="Sequence"/></param>
        /// <param name="arrayIndex">arrayIndex as <see cref="Int32"/></param>
		void System.Collections.Generic.ICollection<Sequence>.CopyTo(Sequence[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

        /// <summary>
        /// Returns count of elements in collection
        /// </summary>
        /// <returns>Returns count of elements in collection</returns>
		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

        /// <summary>
        /// Returns true
        /// </summary>
        /// <returns>Returns true</returns>
		bool System.Collections.Generic.ICollection<Sequence>.IsReadOnly
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Not Supported
        /// </summary>
        /// <param name="item">item as <see cref="Sequence"/></param>
        /// <returns></returns>
		bool System.Collections.Generic.ICollection<Sequence>.Remove(Sequence item)
		{
			throw new NotSupportedException();
		}

		#endregion

        /// <summary>
        /// Default constructor
        /// </summary>
		public SequenceCollection()
		{

		}

		#region IEnumerable<Sequence> Members

        /// <summary>
        /// Returns enumeration
        /// </summary>
        /// <returns>Returns enumeration</returns>
		public IEnumerator<Sequence> GetEnumerator()
		{
			// Calling CreateSequenceCollection while this enumerator is in use makes its next step
			// throw InvalidOperationException.
			return _list.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion
	}
}
