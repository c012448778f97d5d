using System.Runtime.InteropServices;
using VideoOS.Common.Proxy.Server;
using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// The management server that <see cref="SystemInfo"/> is logged in to.
	/// </summary>
	[Guid("4BFDCB6D-A817-4324-9368-4D3D5E9A44E1"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class LoginServer : ILoginServer
	{
		private ServerCommandService _serverService;
		private ServerTypes _serverType;

		internal LoginServer(ServerCommandService serverService, ServerTypes serverType)
		{
			_serverService = serverService;
			_serverType = serverType;
		}

		/// <summary>
		/// The command service of the server, with the credentials of the login.
		/// </summary>
		public ServerCommandService ServerService
		{
			get { return _serverService; }
		}

		/// <summary>
		/// The type of the server.
		/// </summary>
		public ServerTypes ServerType
		{
			get { return _serverType; }
		}
	}
}
