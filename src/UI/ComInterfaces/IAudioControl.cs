using System;
using System.Runtime.InteropServices;
using VideoOS.Sdk.SystemInformation;

namespace VideoOS.Sdk.UI.ComInterfaces
{
	/// <summary>
	/// The <see cref="AudioControl"/> interface declarations.
	/// </summary>
	[Guid("E807F89C-63D0-4A82-9A35-B9AED9178EA9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IAudioControl
	{
		/// <summary>
		/// Gets SystemInfo for the connected server.
		/// </summary>
		SystemInfo SystemInfo { get; }

		/// <summary>
		/// Connects to a system.
		/// </summary>
		bool Connect(string serverAddress, string userName, string password, AuthenticationType authenticationType);

		/// <summary>
		/// Connects the given SystemInfo and uses it.
		/// </summary>
		bool Connect(SystemInfo systemInfo);

		/// <summary>
		/// Attach an already connected SystemInfo.
		/// </summary>
		void AttachSystemInfo(SystemInfo systemInfo);

		/// <summary>
		/// Determines whether the control is connected or not.
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// The available audio devices.
		/// </summary>
		AudioDeviceCollection AudioDevices { get; }

		/// <summary>
		/// The selected audio device.
		/// </summary>
		AudioDevice SelectedAudioDevice { get; set; }

		/// <summary>
		/// Set or get mute status.
		/// </summary>
		bool Mute { get; set; }

		/// <summary>
		/// Selects an audio device.
		/// </summary>
		bool SelectAudioDevice(AudioDevice audioDevice);

		/// <summary>
		/// Selects an audio device by name.
		/// </summary>
		bool SelectAudioDevice(string audioDeviceName);

		/// <summary>
		/// Plays the selected audio device live.
		/// </summary>
		void PlayLive();

		/// <summary>
		/// True when connected and an audio device is selected.
		/// </summary>
		bool HasSelectedDevice { get; }

		/// <summary>
		/// Plays the recording from a time.
		/// </summary>
		void Play(DateTime time);

		/// <summary>
		/// Stops playing.
		/// </summary>
		void Stop();

		/// <summary>
		/// Get/set play direction.
		/// </summary>
		PlayDirection PlayDirection { get; set; }

		/// <summary>
		/// The speed as a factor of real time (1.0 = real time).
		/// </summary>
		double PlaySpeed { get; set; }

		/// <summary>
		/// Gets or sets the volume, 0.0 to 1.0.
		/// </summary>
		double Volume { get; set; }

		/// <summary>
		/// The connection state of the selected device.
		/// </summary>
		ConnectStates DeviceConnectionState { get; set; }
	}
}
