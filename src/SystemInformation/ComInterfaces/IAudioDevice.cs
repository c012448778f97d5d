using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="AudioDevice"/> interface declarations.
	/// </summary>
	[Guid("08F609B8-F54E-4170-AB16-1F204E2AC744")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IAudioDevice
	{
		/// <summary>
		/// Identification of the audio device.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Recorder name and audio device name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Name of the audio device.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The recorder that the audio device is a part of.
		/// </summary>
		Recorder Recorder { get; }

		/// <summary>
		/// Hostname or IP address of the recording server.
		/// </summary>
		string HostName { get; }

		/// <summary>
		/// TCP port of the recording server.
		/// </summary>
		int Port { get; }

		/// <summary>
		/// The connection XML for the audio player.
		/// </summary>
		string ConnectionXml { get; }
	}
}
