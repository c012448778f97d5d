/*
 * Sends text with GenericEvent.Trigger to UDP and TCP listeners that the StandIn server opens on
 * free ports, then finds each text in the log tagged with its protocol. The second test expects
 * false for a TCP port with no listener, for an unresolvable host over both protocols, and for a
 * Protocol cast from 7.
 */
using VideoOS.Sdk.GenericEventSender;
using Xunit;

namespace VideoOS.Sdk.Tests
{
	public class GenericEventTests
	{
		[Fact]
		public void TriggerDeliversTheTextOverUdpAndTcp()
		{
			using (StandIn standIn = new StandIn(true))
			{
				int udpPort = StandIn.FreePort();
				int tcpPort = StandIn.FreePort();
				// Each URL below uses the port of the matching listener, so each text must arrive
				// through the protocol named in its log line.
				standIn.Server.StartGenericEventListeners(udpPort, tcpPort);
				GenericEvent genericEvent = new GenericEvent();

				Assert.True(genericEvent.Trigger("http://localhost:" + udpPort + "/GenericEvent", "door opened", Protocol.Udp));
				Assert.True(genericEvent.Trigger("http://localhost:" + tcpPort + "/GenericEvent", "door closed", Protocol.Tcp));

				Assert.True(standIn.WaitForLog("Generic event (UDP): door opened"));
				Assert.True(standIn.WaitForLog("Generic event (TCP): door closed"));
			}
		}

		[Fact]
		public void TriggerReturnsFalseWhenNothingIsSent()
		{
			GenericEvent genericEvent = new GenericEvent();
			// A fresh port with no listener started on it leaves the TCP send with nowhere to
			// connect.
			Assert.False(genericEvent.Trigger("http://localhost:" + StandIn.FreePort() + "/GenericEvent", "refused", Protocol.Tcp));
			Assert.False(genericEvent.Trigger("http://no-such-host.invalid:1234/GenericEvent", "unresolved", Protocol.Tcp));
			Assert.False(genericEvent.Trigger("http://no-such-host.invalid:1234/GenericEvent", "unresolved", Protocol.Udp));
			Assert.False(genericEvent.Trigger("http://localhost:" + StandIn.FreePort() + "/GenericEvent", "no protocol", (Protocol)7));
		}
	}
}
