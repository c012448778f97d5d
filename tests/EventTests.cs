/*
 * Triggers XpeEvent objects from a StandIn connection and reads the resulting alerts back,
 * checking counts, ids, times and the effect of the window arguments of GetAlertsAtTime and
 * GetAlertsNow. On the corporate server type, a trigger with a camera also logs TargetDevices
 * metadata. On the other type, the overloads that take targets throw NotSupportedException and
 * only a plain Trigger reaches the log.
 */
using System;
using VideoOS.Sdk.SystemInformation;
using Xunit;

namespace VideoOS.Sdk.Tests
{
	public class EventTests
	{
		[Fact]
		public void TriggeredEventsComeBackAsAlerts()
		{
			using (StandIn standIn = new StandIn(true))
			{
				SystemInfo systemInfo = standIn.Connect();
				XpeEvent alarm = systemInfo.XpeEvents["Manual Alarm"];
				// Taken before the triggers; alert times may be up to one second earlier than
				// this.
				DateTime start = DateTime.Now;

				alarm.Trigger();
				alarm.Trigger();

				AlertCollection alerts = alarm.GetAlertsNow(1, 10);
				Assert.Equal(2, alerts.Count);
				Assert.All(alerts, a => Assert.Equal(alarm.Id, a.Id));
				Assert.All(alerts, a => Assert.InRange(a.Time, start.AddSeconds(-1), DateTime.Now));
				// Both triggers also appear under the Alarm alert type, while Motion Alert has
				// none.
				Assert.Equal(2, systemInfo.Alerts["Alarm"].GetAlertsAtTime(DateTime.Now, 1, 10, 0, 0).Count);
				Assert.Empty(systemInfo.Alerts["Motion Alert"].GetAlertsNow(1, 10));
			}
		}

		[Fact]
		public void AlertsAreLimitedByWindowAndCounts()
		{
			using (StandIn standIn = new StandIn(true))
			{
				XpeEvent motion = standIn.Connect().XpeEvents["Motion Entrance"];
				// One second before the triggers, so all three fall after this time.
				DateTime beforeTriggers = DateTime.Now.AddSeconds(-1);
				for (int i = 0; i < 3; i++)
					motion.Trigger();

				// These calls differ only in their last two arguments: 0 and 10 return none, 1 and
				// 10 return all three, and 1 and 2 return two.
				Assert.Empty(motion.GetAlertsAtTime(beforeTriggers, 1, 10, 0, 10));
				Assert.Equal(3, motion.GetAlertsAtTime(beforeTriggers, 1, 10, 1, 10).Count);
				Assert.Equal(2, motion.GetAlertsAtTime(beforeTriggers, 1, 10, 1, 2).Count);
				AlertCollection lastOne = motion.GetAlertsNow(1, 1);
				// Asking for one alert returns the same alert that comes last when three are asked
				// for.
				Assert.Equal(motion.GetAlertsNow(1, 3)[2].Time, Assert.Single(lastOne).Time);
			}
		}

		[Fact]
		public void TriggerWithMetadataSendsTheTargetDevicesOnACorporateServer()
		{
			using (StandIn standIn = new StandIn(true))
			{
				SystemInfo systemInfo = standIn.Connect();
				Camera entrance = systemInfo.Cameras["Entrance"];

				systemInfo.XpeEvents["Motion Entrance"].Trigger(entrance);

				// WaitForLog polls because the metadata reaches the log after the trigger. The
				// expected XML lists the camera id and an empty deviceGroupIds element.
				Assert.True(standIn.WaitForLog("Event metadata TargetDevices = <targetDevices><deviceIds><deviceId>" + entrance.Id + "</deviceId></deviceIds><deviceGroupIds /></targetDevices>"));
				Assert.Single(systemInfo.XpeEvents["Motion Entrance"].GetAlertsNow(1, 10));
			}
		}

		[Fact]
		public void OnlyPlainTriggerWorksOnTheOtherServerType()
		{
			using (StandIn standIn = new StandIn(false))
			{
				SystemInfo systemInfo = standIn.Connect();
				XpeEvent motion = systemInfo.XpeEvents["Recorder 2.Yard.Motion Yard"];

				// Both overloads with targets must throw on this server type before anything is
				// logged.
				Assert.Throws<NotSupportedException>(() => motion.Trigger(systemInfo.Cameras["Yard"]));
				Assert.Throws<NotSupportedException>(() => motion.Trigger("device", "group"));
				motion.Trigger();

				Assert.True(standIn.WaitForLog("Event Motion Yard triggered"));
				// The plain trigger must not produce any metadata line.
				Assert.DoesNotContain("Event metadata", standIn.Log);
			}
		}
	}
}
