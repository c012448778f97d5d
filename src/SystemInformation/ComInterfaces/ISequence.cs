using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="Sequence"/> interface declarations.
	/// </summary>
	[Guid("65942B10-520B-4DAE-9D5D-5CC09961DE22")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ISequence
	{
		/// <summary>
		/// Time of the sequence beginning.
		/// </summary>
		DateTime BeginTime { get; }

		/// <summary>
		/// Time of the sequence trigger.
		/// </summary>
		DateTime TriggerTime { get; }

		/// <summary>
		/// Time of the sequence end.
		/// </summary>
		DateTime EndTime { get; }
	}
}
