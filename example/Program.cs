// Example: connects to a VMS and prints what SystemInfo hands out.
using System;
using VideoOS.Sdk.SystemInformation;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Exit codes: 2 when fewer than three arguments (server URL, user, password) are
			// given, 1 when the connection fails, 0 after the full listing.
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: Example.exe http://server:port user password");
				return 2;
			}
			SystemInfo systemInfo = new SystemInfo();
			// Basic authentication is used; on a false result the program stops before reading any
			// SystemInfo property.
			if (!systemInfo.Connect(args[0], args[1], args[2], AuthenticationType.Basic))
			{
				Console.Error.WriteLine("Could not connect to " + args[0]);
				return 1;
			}
			Console.WriteLine("Connected to a {0} server", systemInfo.LoginServer.ServerType);
			// Each camera is printed under its recorder and each preset under its camera, two more
			// spaces of indent per level.
			foreach (Recorder recorder in systemInfo.Recorders)
			{
				Console.WriteLine("Recorder {0} ({1}:{2})", recorder.Name, recorder.HostName, recorder.Port);
				foreach (Camera camera in recorder.Cameras)
				{
					Console.WriteLine("  Camera {0}", camera.FullName);
					foreach (Preset preset in camera.Presets)
						Console.WriteLine("    Preset {0}", preset.FullName);
				}
			}
			// The state is fetched through OutputGetState for each output as it is printed.
			foreach (OutputDevice output in systemInfo.OutputDevices)
				Console.WriteLine("Output {0}: {1}", output.FullName, output.OutputGetState());
			foreach (AudioDevice audioDevice in systemInfo.AudioDevices)
				Console.WriteLine("Audio device {0}", audioDevice.FullName);
			foreach (SpeakerDevice speaker in systemInfo.SpeakerDevices)
				Console.WriteLine("Speaker {0}", speaker.FullName);
			foreach (XpeEvent evt in systemInfo.XpeEvents)
				Console.WriteLine("Event {0} ({1})", evt.FullName, evt.EventType);
			foreach (Alert alert in systemInfo.Alerts)
				Console.WriteLine("Alert type {0}", alert.Id);
			return 0;
		}
	}
}
