using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VideoOS.Sdk.GenericEventSender;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="GenericEvent"/> interface declarations.
	/// </summary>
	[Guid("A3DF3F6F-2C19-4961-BB4A-A3F226EAB5F5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IGenericEvent
	{
		/// <summary>
		/// Sends a generic event to host:port of the URL.
		/// </summary>
		bool Trigger(string serverUrl, string genericEvent, Protocol protocolType);
	}
}
