using System.Collections.Generic;
using VideoOS.Sdk.SystemInformation;
using Xunit;

namespace VideoOS.Sdk.Tests
{
	public class SpeakerSessionTests
	{
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void SessionSpeaksToTheSpeakersOfOneRecorder(bool corporate)
		{
			using (StandIn standIn = new StandIn(corporate))
			{
				SystemInfo systemInfo = standIn.Connect();
				SpeakerDeviceCollection speakers = systemInfo.SpeakerDevices;
				SpeakerSession session = new SpeakerSession(systemInfo, new List<SpeakerDevice> { speakers["Hall Speaker"], speakers["Gate Speaker"] });

				Assert.True(session.Connect());
				Assert.True(session.BeginSpeak());
				for (int i = 0; i < 3; i++)
					Assert.True(session.Speak(new byte[1600]));
				Assert.True(session.EndSpeak());
				Assert.True(session.Disconnect());

				Assert.Contains("Speaker 60000000-0000-0000-0000-000000000001 received 4800 bytes of audio (1 channel(s), 16 bits, 8000 samples/s)", standIn.Log);
				Assert.Contains("Speaker 60000000-0000-0000-0000-000000000002 received 4800 bytes of audio", standIn.Log);
				Assert.True(standIn.WaitForLog("Outgoing audio uninitialize"));
			}
		}

		[Fact]
		public void SessionSkipsASpeakerThatDoesNotAnswer()
		{
			using (StandIn standIn = new StandIn(true))
			{
				SystemInfo systemInfo = standIn.Connect();
				SpeakerDeviceCollection speakers = systemInfo.SpeakerDevices;
				SpeakerSession session = new SpeakerSession(systemInfo, new List<SpeakerDevice> { speakers["Yard Speaker"], speakers["Hall Speaker"] });

				Assert.True(session.Connect());
				Assert.Contains("Outgoing audio initialize (request 3): 409", standIn.Log);
				Assert.True(session.BeginSpeak());
				Assert.True(session.Speak(new byte[320]));
				Assert.True(session.EndSpeak());

				Assert.Contains("Speaker 60000000-0000-0000-0000-000000000001 received 320 bytes", standIn.Log);
				Assert.DoesNotContain("Speaker 60000000-0000-0000-0000-000000000003 received", standIn.Log);
				Assert.False(new SpeakerSession(systemInfo, new List<SpeakerDevice>()).Connect());
				SpeakerSession noAnswer = new SpeakerSession(systemInfo, speakers["Yard Speaker"]);
				noAnswer.ConnectionTimeout = 500;
				Assert.False(noAnswer.Connect());
			}
		}
	}
}
