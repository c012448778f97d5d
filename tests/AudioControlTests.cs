/*
 * Exercises AudioControl against a StandIn server by capturing the console text written while
 * control calls run, then checking that text for the expected player commands. One theory runs
 * connect, device selection, playback and volume calls for both values of the corporate flag.
 * Another checks defaults, rejected arguments and a device whose SystemInfo outlives its server.
 * The last test invokes the non-public static COM register and unregister methods through
 * reflection and inspects the registry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using VideoOS.Sdk.SystemInformation;
using VideoOS.Sdk.UI;
using Xunit;

namespace VideoOS.Sdk.Tests
{
	public class AudioControlTests
	{
		/// <summary>
		/// Runs the action and returns what the audio player stand-in printed meanwhile.
		/// </summary>
		private static string PlayerOutput(Action action)
		{
			// Console.Out is swapped for a StringWriter so every console write during the action
			// is captured. The finally block restores the previous writer even when an assertion
			// inside the action throws.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void AudioControlDrivesThePlayerOfTheSelectedDevice(bool corporate)
		{
			using (StandIn standIn = new StandIn(corporate))
			{
				AudioControl control = new AudioControl();
				List<ConnectStates> states = new List<ConnectStates>();
				// The handler is attached before Connect so it sees TryingToLogOn. The list keeps
				// arrival order, so the later check covers both which transitions fire and their
				// sequence.
				control.ConnectionStateChanged += (sender, e) => states.Add(e.ConnectionState);
				// The milliseconds and local kind matter because the expected PlaybackStart line
				// formats this time with the round-trip "o" specifier, which includes the fraction
				// and the offset.
				DateTime time = new DateTime(2026, 1, 1, 10, 0, 0, 250, DateTimeKind.Local);

				string output = PlayerOutput(delegate
				{
					Assert.True(control.Connect(standIn.Address, StandIn.User, StandIn.Password, AuthenticationType.Basic));
					Assert.True(control.SelectAudioDevice("Entrance Mic"));
					control.PlayLive();
					// Direction and speed are set before Play so the PlaybackStart line carries
					// them. Backward shows up in the output as direction=0.
					control.PlayDirection = PlayDirection.Backward;
					control.PlaySpeed = 2.0;
					control.Play(time);
					control.Stop();
					control.Volume = 0.25;
					control.Mute = true;
				});

				Assert.Equal(ConnectStates.Connected, control.DeviceConnectionState);
				Assert.Equal(new[] { ConnectStates.TryingToLogOn, ConnectStates.Connected }, states.ToArray());
				Assert.Contains("port=" + standIn.Server.Port + " connectparam=id=50000000-0000-0000-0000-000000000001&connectiontoken=" + control.SystemInfo.Token + " connected=True", output);
				Assert.Contains("LiveStart", output);
				Assert.Contains("PlaybackStart time=" + time.ToString("o", CultureInfo.InvariantCulture) + " direction=0 speed=2", output);
				Assert.Contains("LiveStop", output);
				Assert.Contains("PlaybackStop", output);
				Assert.Contains("SetVolume 0.25", output);
				Assert.Contains("SetMuting True", output);
				// Dispose runs after the main capture has ended, so its output is captured on its
				// own and must contain Disconnect.
				Assert.Contains("Disconnect", PlayerOutput(control.Dispose));
			}
		}

		[Fact]
		public void AudioControlRejectsBadValuesAndUnreachableDevices()
		{
			AudioControl control = new AudioControl();
			Assert.Equal(1.0, control.Volume);
			Assert.Equal(1.0, control.PlaySpeed);
			// 1.5 lies outside the 0.0 to 1.0 range. The text is carried in ParamName rather than
			// Message, and the stored volume stays at its default of 1.0.
			ArgumentOutOfRangeException volume = Assert.Throws<ArgumentOutOfRangeException>(() => control.Volume = 1.5);
			Assert.Equal("The volume must be between 0.0 and 1.0.", volume.ParamName);
			Assert.Equal(1.0, control.Volume);
			NullReferenceException attach = Assert.Throws<NullReferenceException>(() => control.AttachSystemInfo(null));
			Assert.Equal("The SystemInfo must not be null.", attach.Message);

			SystemInfo systemInfo;
			// The using block disposes the StandIn before the SystemInfo is attached, so selecting
			// a device is expected to print connected=False, end in FailedToConnect and leave no
			// selected device.
			using (StandIn standIn = new StandIn(false))
				systemInfo = standIn.Connect();
			control.AttachSystemInfo(systemInfo);
			string output = PlayerOutput(() => Assert.False(control.SelectAudioDevice("Entrance Mic")));
			Assert.Contains("connected=False", output);
			Assert.Equal(ConnectStates.FailedToConnect, control.DeviceConnectionState);
			Assert.Null(control.SelectedAudioDevice);
		}

		[Fact]
		public void ComRegistrationWritesAndRemovesTheControlKeys()
		{
			Type type = typeof(AudioControl);
			// Single fails the test unless exactly one non-public static method carries each COM
			// attribute.
			MethodInfo[] methods = type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic);
			MethodInfo register = methods.Single(m => m.IsDefined(typeof(ComRegisterFunctionAttribute), false));
			MethodInfo unregister = methods.Single(m => m.IsDefined(typeof(ComUnregisterFunctionAttribute), false));
			string key = @"CLSID\{63253204-a096-48dd-9b64-81e45502f73a}";

			// Register must create the Control subkey and give MiscStatus a default value of the
			// string 131457. Unregister must remove both subkeys again.
			register.Invoke(null, new object[] { type });
			Assert.NotNull(Registry.ClassesRoot.OpenSubKey(key + @"\Control"));
			Assert.Equal("131457", Registry.ClassesRoot.OpenSubKey(key + @"\MiscStatus").GetValue(""));

			unregister.Invoke(null, new object[] { type });
			Assert.Null(Registry.ClassesRoot.OpenSubKey(key + @"\Control"));
			Assert.Null(Registry.ClassesRoot.OpenSubKey(key + @"\MiscStatus"));
		}
	}
}
