using System;
using System.Runtime.InteropServices;
using VideoOS.Common.Proxy.Server;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="LoginServer"/> interface declarations.
	/// </summary>
	[Guid("85FCB00A-FCDE-4AA6-A9EA-B0F09E6EA53A")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ILoginServer
	{
		/// <summary>
		/// The command service of the server.
		/// </summary>
		ServerCommandService ServerService { get; }

		/// <summary>
		/// The type of the server.
		/// </summary>
		ServerTypes ServerType { get; }
	}
}
