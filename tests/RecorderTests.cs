/*
 * Runs output, preset and sequence calls against both StandIn server types, chosen by the
 * corporate theory argument. Output states are read back with OutputGetState after each change,
 * polling with WaitFor. A preset move is checked in the log, and an unknown preset must raise
 * SoapException. Sequence queries around a fixed time are checked by their UTC begin hours.
 */
using System;
using System.Linq;
using System.Web.Services.Protocols;
using VideoOS.Sdk.SystemInformation;
using Xunit;

namespace VideoOS.Sdk.Tests
{
	public class RecorderTests
	{
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void OutputsActivateDeactivateAndTrigger(bool corporate)
		{
			using (StandIn standIn = new StandIn(corporate))
			{
				OutputDevice light = standIn.Connect().OutputDevices["Entrance Light"];
				Assert.Equal(IOState.Deactivated, light.OutputGetState());

				light.OutputActivate();
				Assert.True(StandIn.WaitFor(() => light.OutputGetState() == IOState.Activated));
				light.OutputDeactivate();
				Assert.True(StandIn.WaitFor(() => light.OutputGetState() == IOState.Deactivated));

				DateTime triggered = DateTime.Now;
				// OutputTrigger(1) must activate the output at once and drop it back after about a
				// second; the 0.9 s bound leaves room for timing.
				light.OutputTrigger(1);
				Assert.Equal(IOState.Activated, light.OutputGetState());
				Assert.True(StandIn.WaitFor(() => light.OutputGetState() == IOState.Deactivated));
				Assert.True(DateTime.Now - triggered >= TimeSpan.FromSeconds(0.9));
			}
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void PresetMoveToReachesTheRecorder(bool corporate)
		{
			using (StandIn standIn = new StandIn(corporate))
			{
				Camera yard = standIn.Connect().Cameras["Yard"];

				yard.Presets["Gate"].MoveTo();

				Assert.True(standIn.WaitForLog("PTZ camera Yard moved to preset Gate"));
				Assert.Throws<SoapException>(() => yard.MoveToPreset("Door"));
			}
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void SequencesAroundATimeComeInOrderWithinTheCounts(bool corporate)
		{
			using (StandIn standIn = new StandIn(corporate))
			{
				Camera entrance = standIn.Connect().Cameras["Entrance"];
				// 10:30 UTC converted to local time, since the results are compared after
				// ToUniversalTime.
				DateTime centre = new DateTime(2026, 1, 1, 10, 30, 0, DateTimeKind.Utc).ToLocalTime();

				// With arguments 2, 2, 2, 1, three sequences come back in ascending order,
				// beginning at 9, 10 and 11 UTC. The first one triggers at 9:00:05 and ends at
				// 9:01:00.
				SequenceCollection sequences = entrance.GetSequencesAtTime(centre, 2, 2, 2, 1);

				Assert.Equal(new[] { 9, 10, 11 }, sequences.Select(s => s.BeginTime.ToUniversalTime().Hour).ToArray());
				Assert.Equal(new DateTime(2026, 1, 1, 9, 0, 5, DateTimeKind.Utc), sequences[0].TriggerTime.ToUniversalTime());
				Assert.Equal(new DateTime(2026, 1, 1, 9, 1, 0, DateTimeKind.Utc), sequences[0].EndTime.ToUniversalTime());
				// Arguments 1, 5, 0, 5 return only the sequence beginning at 10, and 5, 0, 5, 0
				// return none.
				Assert.Equal(new[] { 10 }, entrance.GetSequencesAtTime(centre, 1, 5, 0, 5).Select(s => s.BeginTime.ToUniversalTime().Hour).ToArray());
				Assert.Empty(entrance.GetSequencesAtTime(centre, 5, 0, 5, 0));
			}
		}
	}
}
