using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="Recorder"/> interface declarations.
	/// </summary>
	[Guid("9FBDFE00-5FC1-4F99-A03C-090CF9E3A375")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IRecorder
	{
		/// <summary>
		/// Identification of the recorder.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Name of the recorder.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Hostname or IP address of the recorder.
		/// </summary>
		string HostName { get; }

		/// <summary>
		/// TCP port of the recorder.
		/// </summary>
		int Port { get; }

		/// <summary>
		/// The cameras of the recorder.
		/// </summary>
		CameraCollection Cameras { get; }

		/// <summary>
		/// Turns an output on.
		/// </summary>
		void OutputActivate(string outputId);

		/// <summary>
		/// Turns an output off.
		/// </summary>
		void OutputDeactive(string outputId);

		/// <summary>
		/// Gets the state of an output.
		/// </summary>
		IOState OutputGetState(string outputId);

		/// <summary>
		/// Turns an output on for a duration in seconds.
		/// </summary>
		void OuputTrigger(string outputId, int duration);
	}
}
