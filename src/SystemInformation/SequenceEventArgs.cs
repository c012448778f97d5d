using System;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// SequenceCollection event arguments
	/// </summary>
	public class SequenceEventArgs : EventArgs
	{
		private SequenceCollection _collection;

		//hide constructor
		private SequenceEventArgs() {}

		/// <summary>
		/// The collection is stored and exposed as given, not copied.
		/// </summary>
		internal	SequenceEventArgs(SequenceCollection collection) 
		{ 
			_collection = collection;
		}

		/// <summary>
		/// SequenceCollection
		/// </summary>
		public SequenceCollection collection {get { return _collection; } }
	}
}
