using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="Preset"/> interface declarations.
	/// </summary>
	[Guid("362A598F-E57B-4AD2-9251-9FC81CBE1582")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IPreset
	{
		/// <summary>
		/// Camera full name and preset name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Name of the preset.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The camera of the preset.
		/// </summary>
		Camera Camera { get; }

		/// <summary>
		/// The recorder of the preset.
		/// </summary>
		Recorder Recorder { get; }

		/// <summary>
		/// Moves the camera to the preset.
		/// </summary>
		void MoveTo();
	}
}
