using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="OutputDevice"/> interface declarations.
	/// </summary>
	[Guid("53EC2840-3E75-45CB-906C-9CB488286AB0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IOutputDevice
	{
		/// <summary>
		/// Identification of the output.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Recorder name and output name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Name of the output.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The recorder that the output is a part of.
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
		/// Turns the output on.
		/// </summary>
		void OutputActivate();

		/// <summary>
		/// Turns the output off.
		/// </summary>
		void OutputDeactivate();

		/// <summary>
		/// Gets the state of the output.
		/// </summary>
		IOState OutputGetState();

		/// <summary>
		/// Turns the output on for a duration in seconds.
		/// </summary>
		void OutputTrigger(Int32 duration);
	}
}
