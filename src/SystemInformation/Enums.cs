using System;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// The kind of management server, learnt from its answers when connecting.
	/// </summary>
	[ComVisible(true)]
	public enum ServerTypes
	{
		/// <summary>
		/// Answers the configuration request with a ConfigurationInfo.
		/// </summary>
		CORPORATE,
		/// <summary>
		/// Publishes its configuration as system-information XML.
		/// </summary>
		STANDARD,
	}

	/// <summary>
	/// How the user name and password are presented to the server.
	/// </summary>
	[ComVisible(true)]
	public enum AuthenticationType
	{
		/// <summary>
		/// HTTP Basic authentication.
		/// </summary>
		Basic,
		/// <summary>
		/// Windows (Negotiate) authentication.
		/// </summary>
		Windows,
	}

	/// <summary>
	/// Connection state of a connection to the system or to a device.
	/// </summary>
	[ComVisible(true)]
	public enum ConnectStates
	{
		NotConnected,
		TryingToLogOn,
		Connected,
		FailedToConnect,
	}

	/// <summary>
	/// State of the <see cref="SpeakerConnectionClient"/>.
	/// </summary>
	[ComVisible(true)]
	public enum ClientState
	{
		Disconnected,
		Connecting,
		Connected,
		Initializing,
		Initialized,
		BeginningSpeak,
		Speaking,
		EndingSpeak,
		UnInitializing,
		ErrorDetected,
	}

	/// <summary>
	/// State of an output.
	/// </summary>
	[ComVisible(true)]
	public enum IOState
	{
		Deactivated,
		Activated,
	}

	/// <summary>
	/// Direction of playback.
	/// </summary>
	[ComVisible(true)]
	public enum PlayDirection
	{
		Forward,
		Backward,
	}
}
