/*
 * Checks that SystemInfo.Connect against the StandIn server, in both corporate and standard mode,
 * exposes the sample system's recorders, cameras, presets, devices, events and alerts. It also
 * checks that a wrong password, or an address with no server, makes Connect return false.
 */
using System;
using VideoOS.Sdk.SystemInformation;
using Xunit;

namespace VideoOS.Sdk.Tests
{
	public class SystemInfoTests
	{
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ConnectHandsOutTheSampleSystem(bool corporate)
		{
			using (StandIn standIn = new StandIn(corporate))
			{
				SystemInfo systemInfo = standIn.Connect();

				Assert.True(systemInfo.IsConnected);
				Assert.False(string.IsNullOrEmpty(systemInfo.Token));
				// Corporate mode alone changes the server type, adds ConfigurationInfo and yields
				// the two alerts checked below.
				Assert.Equal(corporate ? ServerTypes.CORPORATE : ServerTypes.STANDARD, systemInfo.LoginServer.ServerType);
				Assert.Equal(corporate, systemInfo.ConfigurationInfo != null);

				RecorderCollection recorders = systemInfo.Recorders;
				Assert.Equal(2, recorders.Count);
				Recorder recorder = recorders["Recorder 1"];
				Assert.Equal("10000000-0000-0000-0000-000000000001", recorder.Id);
				// Looking a recorder up by name or by id gives the same object.
				Assert.Same(recorder, recorders[recorder.Id]);
				Assert.Equal(2, recorder.Cameras.Count);
				Assert.Equal("Yard", recorders["Recorder 2"].Cameras[0].Name);

				CameraCollection cameras = systemInfo.Cameras;
				// Three cameras in the whole system: two on Recorder 1 plus Yard on Recorder 2.
				Assert.Equal(3, cameras.Count);
				Camera entrance = cameras["Recorder 1.Entrance"];
				Assert.Equal("20000000-0000-0000-0000-000000000001", entrance.Id);
				Assert.Equal("Entrance", cameras[entrance.Id].Name);
				// Cameras can be found by their short name. FullName puts the recorder name in
				// front, and a preset's full name adds the preset name after the camera.
				Assert.Equal("Recorder 2.Yard", cameras["Yard"].FullName);
				Assert.Equal(new[] { "Recorder 1.Entrance.Door", "Recorder 1.Entrance.Parking" }, new[] { entrance.Presets[0].FullName, entrance.Presets[1].FullName });
				Assert.Empty(cameras["Lobby"].Presets);

				Assert.Equal(2, systemInfo.OutputDevices.Count);
				Assert.Equal("Recorder 1.Lobby Siren", systemInfo.OutputDevices["40000000-0000-0000-0000-000000000002"].FullName);
				Assert.Equal("Recorder 1.Entrance Mic", systemInfo.AudioDevices["Entrance Mic"].FullName);
				// Audio devices report the server's own port.
				Assert.Equal(standIn.Server.Port, systemInfo.AudioDevices[0].Port);
				Assert.Equal(3, systemInfo.SpeakerDevices.Count);
				Assert.Equal("Yard Speaker", systemInfo.SpeakerDevices["60000000-0000-0000-0000-000000000003"].Name);
				Assert.Equal(3, systemInfo.XpeEvents.Count);
				Assert.True(systemInfo.XpeEvents.Contains("Motion Yard"));
				Assert.Equal(corporate ? 2 : 0, systemInfo.Alerts.Count);
			}
		}

		[Fact]
		public void ConnectReturnsFalseForAWrongPasswordOrNoServer()
		{
			using (StandIn standIn = new StandIn(true))
			{
				SystemInfo systemInfo = new SystemInfo();
				Assert.False(systemInfo.Connect(standIn.Address, StandIn.User, "wrong", AuthenticationType.Basic));
				// A failed login leaves the object unconnected.
				Assert.False(systemInfo.IsConnected);
				Assert.False(systemInfo.Connect("http://localhost:" + StandIn.FreePort(), StandIn.User, StandIn.Password, AuthenticationType.Basic));
			}
		}
	}
}
