using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VideoOS.Common.Proxy.Server;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="SystemInfo"/> interface declarations.
	/// </summary>
	[Guid("3DC4C079-F567-4BBA-AEF0-F729949211D1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ISystemInfo
	{
		/// <summary>
		/// The server address, e.g. http://server:80.
		/// </summary>
		string ServerAddress { get; set; }

		/// <summary>
		/// The user name.
		/// </summary>
		string UserName { get; set; }

		/// <summary>
		/// The password.
		/// </summary>
		string Password { get; set; }

		/// <summary>
		/// The authentication type.
		/// </summary>
		AuthenticationType AuthenticationType { get; set; }

		/// <summary>
		/// The token of the login.
		/// </summary>
		string Token { get; }

		/// <summary>
		/// True when logged in and the configuration is read.
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// The configuration of a CORPORATE server.
		/// </summary>
		ConfigurationInfo ConfigurationInfo { get; }

		/// <summary>
		/// The server logged in to.
		/// </summary>
		LoginServer LoginServer { get; }

		/// <summary>
		/// Connects with the given address and credentials.
		/// </summary>
		bool Connect(string serverAddress, string userName, string password, AuthenticationType authenticationType);

		/// <summary>
		/// Connects with the address and credentials set before.
		/// </summary>
		bool Connect();

		/// <summary>
		/// The recording servers.
		/// </summary>
		RecorderCollection Recorders { get; }

		/// <summary>
		/// The cameras.
		/// </summary>
		CameraCollection Cameras { get; }

		/// <summary>
		/// The audio devices.
		/// </summary>
		AudioDeviceCollection AudioDevices { get; }

		/// <summary>
		/// The outputs.
		/// </summary>
		OutputDeviceCollection OutputDevices { get; }

		/// <summary>
		/// The speakers.
		/// </summary>
		SpeakerDeviceCollection SpeakerDevices { get; }

		/// <summary>
		/// The events.
		/// </summary>
		XpeEventCollection XpeEvents { get; }

		/// <summary>
		/// The alert types.
		/// </summary>
		AlertCollection Alerts { get; }
	}
}
