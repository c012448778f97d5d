using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="Camera"/> interface declarations.
	/// </summary>
	[Guid("9737DB55-D262-4DCF-A065-49F83153EEE5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICamera
	{
		/// <summary>
		/// Identification of the camera.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Name of the camera.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Recorder name and camera name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Hostname or IP address of the camera's recording server.
		/// </summary>
		string HostName { get; }

		/// <summary>
		/// TCP port of the camera's recording server.
		/// </summary>
		int Port { get; }

		/// <summary>
		/// The recorder of the camera.
		/// </summary>
		Recorder Recorder { get; }

		/// <summary>
		/// The PTZ presets of the camera.
		/// </summary>
		PresetCollection Presets { get; }

		/// <summary>
		/// Moves the camera to the preset with this name.
		/// </summary>
		void MoveToPreset(string presetName);

		/// <summary>
		/// Gets the recorded sequences around a time.
		/// </summary>
		SequenceCollection GetSequencesAtTime(DateTime time, int hoursBefore, int maxCountBefore, int hoursAfter, int maxCountAfter);
	}
}
