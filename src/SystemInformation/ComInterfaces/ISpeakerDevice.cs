using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="SpeakerDevice"/> interface declarations.
	/// </summary>
	[Guid("8433B25C-E7DC-4865-97C9-8F84DC63A0C2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ISpeakerDevice
	{
		/// <summary>
		/// Identification of the speaker.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Name of the speaker.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Recorder name and speaker name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// The recorder that the speaker is a part of.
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
	}
}
