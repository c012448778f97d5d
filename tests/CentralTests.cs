/*
 * Drives Central against a corporate StandIn: a failed and then a successful logon, the device
 * list, camera statistics requests, periodic system status, and device additions and removals
 * detected while connected. Handlers attached before Connect gather events into lists, and the
 * tests compare those lists with expected sequences. The second test edits a temporary copy of
 * StandIn.SampleFile so the shared sample stays unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using VideoOS.Sdk.Central;
using VideoOS.Sdk.SystemInformation;
using Xunit;

namespace VideoOS.Sdk.Tests
{
	public class CentralTests
	{
		/// <summary>
		/// Id of the first device in the sample. It is checked as both guid and Id of Devices[0]
		/// and is the camera asked for statistics.
		/// </summary>
		private const string Entrance = "20000000-0000-0000-0000-000000000001";

		/// <summary>
		/// Copies the collection through its enumerator so LINQ can be applied to it.
		/// </summary>
		private static List<CentralDevice> All(CentralDeviceCollection devices)
		{
			List<CentralDevice> list = new List<CentralDevice>();
			foreach (CentralDevice device in devices)
				list.Add(device);
			return list;
		}

		[Fact]
		public void CentralWatchesTheSystemAndReportsCameraStatistics()
		{
			using (StandIn standIn = new StandIn(true))
			{
				Central.Central central = new Central.Central();
				List<ConnectStates> states = new List<ConnectStates>();
				List<CameraStatistics> statistics = new List<CameraStatistics>();
				int statusUpdates = 0;
				central.ConnectionStateChanged += (sender, e) => states.Add(e.ConnectionState);
				central.CameraStatisticsUpdated += (sender, e) => statistics.Add(e.CameraStatistics);
				central.SystemStatusUpdated += (sender, e) => Interlocked.Increment(ref statusUpdates);

				// A wrong password must return false and leave FailedToConnect. The recorded
				// states show NotConnected after the failure, before the second attempt begins
				// with TryingToLogOn.
				Assert.False(central.Connect(standIn.Address, StandIn.User, "wrong"));
				Assert.Equal(ConnectStates.FailedToConnect, central.ConnectionState);
				Assert.True(central.Connect(standIn.Address, StandIn.User, StandIn.Password));
				Assert.True(central.IsConnected);
				Assert.Equal(new[] { ConnectStates.TryingToLogOn, ConnectStates.FailedToConnect, ConnectStates.NotConnected, ConnectStates.TryingToLogOn, ConnectStates.Connected }, states.ToArray());

				// Devices keeps the sample order: the three cameras first, then the microphone.
				Assert.Equal(new[] { "Entrance", "Lobby", "Yard", "Entrance Mic" }, All(central.Devices).Select(d => d.Name).ToArray());
				Assert.Equal(new[] { Central.Central.DeviceType.Camera, Central.Central.DeviceType.Camera, Central.Central.DeviceType.Camera, Central.Central.DeviceType.Microphone }, All(central.Devices).Select(d => d.DeviceType).ToArray());
				Assert.Equal(Entrance, central.Devices[0].guid);
				Assert.Equal(Entrance, central.Devices[0].Id);

				// The list is read right after the calls, so the events are expected to be raised
				// before each request returns. The two "false" requests, 300 ms apart, must show
				// growing frame and byte totals. The "true" request then yields a lower frame
				// total and a later SpawnTime.
				central.RequestCameraStatistics(Entrance, "false");
				Thread.Sleep(300);
				central.RequestCameraStatistics(Entrance, "false");
				central.RequestCameraStatistics(Entrance, "true");
				Assert.Equal("Entrance", statistics[0].Name);
				Assert.Equal(Entrance, statistics[0].Id);
				Assert.Equal("MJPEG 640x480 10", statistics[0].Codec + " " + statistics[0].Width + "x" + statistics[0].Height + " " + statistics[0].FPS);
				Assert.True(statistics[1].TotalFrames > statistics[0].TotalFrames);
				Assert.True(statistics[1].ReceivedKBytes > statistics[0].ReceivedKBytes);
				Assert.True(statistics[2].TotalFrames < statistics[1].TotalFrames);
				Assert.True(statistics[2].SpawnTime > statistics[1].SpawnTime);

				// The list request appends one entry per camera after the three earlier entries
				// and leaves the microphone out.
				central.RequestCameraStatisticsList("false");
				Assert.Equal(new[] { "Entrance", "Lobby", "Yard" }, statistics.Skip(3).Select(s => s.Name).ToArray());

				// An interval of 1 makes status updates arrive soon. Interlocked is used because
				// the handler may run on another thread than the one polling the counter.
				central.SystemInfoUpdateInterval = 1;
				Assert.True(StandIn.WaitFor(() => statusUpdates > 0));

				// Close must report NotConnected as the last state.
				central.Close();
				Assert.False(central.IsConnected);
				Assert.Equal(ConnectStates.NotConnected, states.Last());
			}
		}

		[Fact]
		public void CentralReportsDevicesThatAppearOrGoAway()
		{
			// Temporary copy of the sample file; the finally block deletes it even if an assertion
			// fails.
			string file = Path.GetTempFileName();
			File.Copy(StandIn.SampleFile, file, true);
			try
			{
				using (StandIn standIn = new StandIn(true, file))
				{
					Central.Central central = new Central.Central();
					List<DeviceEventArgs> deviceEvents = new List<DeviceEventArgs>();
					// The lock guards the list because device events are raised while the test
					// thread polls its count.
					central.DeviceEvent += (sender, e) => { lock (deviceEvents) deviceEvents.Add(e); };
					Assert.True(central.Connect(standIn.Address, StandIn.User, StandIn.Password));
					central.SystemInfoUpdateInterval = 1;

					string sample = File.ReadAllText(file);
					// Renaming Lobby to Garage and changing its id makes the next refresh see one
					// new device and one that vanished.
					sample = sample.Replace("<displayname>Lobby</displayname>", "<displayname>Garage</displayname>")
						.Replace("20000000-0000-0000-0000-000000000002", "20000000-0000-0000-0000-000000000009");
					File.WriteAllText(file, sample);

					// After two events arrive, the test waits 1.5 s more and still expects exactly
					// two, so later refreshes must not report the same change again. The added
					// Garage comes before the removed Lobby.
					Assert.True(StandIn.WaitFor(() => { lock (deviceEvents) return deviceEvents.Count >= 2; }));
					Thread.Sleep(1500);
					central.Close();
					Assert.Equal(2, deviceEvents.Count);
					Assert.Equal("Garage", deviceEvents[0].Device.Name);
					Assert.True(deviceEvents[0].Added);
					Assert.Equal("Lobby", deviceEvents[1].Device.Name);
					Assert.False(deviceEvents[1].Added);
					// The total stays at four because one device replaced another.
					Assert.Equal(4, central.Devices.Count);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
