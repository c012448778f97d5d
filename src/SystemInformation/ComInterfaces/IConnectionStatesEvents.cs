using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VideoOS.Sdk.Central;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="AudioControl"/> interface declarations.
	/// </summary>
	[Guid("DE8C9C84-5A88-4BBE-A4A4-FFADC5F0FC7E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IConnectionStatesEvents
	{
		/// <summary>
		/// Sent when the connection state has changed.
		/// </summary>
		[DispId(1)]
		void ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e);
	}
}
