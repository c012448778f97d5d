/*
 * Tests SpeakerSession against the StandIn server, and SpeakerConnectionClient against small
 * loopback servers. The session tests call Connect, BeginSpeak, Speak, EndSpeak and Disconnect in
 * that order, then read the server's log to see what each speaker received. The client test sends
 * scripted answers in timed pieces and polls ClientState.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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
				// Three chunks of 1600 bytes, so each speaker should log 3 × 1600 = 4800 bytes.
				for (int i = 0; i < 3; i++)
					Assert.True(session.Speak(new byte[1600]));
				Assert.True(session.EndSpeak());
				Assert.True(session.Disconnect());

				Assert.Contains("Speaker 60000000-0000-0000-0000-000000000001 received 4800 bytes of audio (1 channel(s), 16 bits, 8000 samples/s)", standIn.Log);
				Assert.Contains("Speaker 60000000-0000-0000-0000-000000000002 received 4800 bytes of audio", standIn.Log);
				// Polled rather than read once, because this entry may be logged after Disconnect
				// returns.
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
				// One initialize request got a 409 answer, yet Connect above still returned true.
				Assert.Contains("Outgoing audio initialize (request 3): 409", standIn.Log);
				Assert.True(session.BeginSpeak());
				Assert.True(session.Speak(new byte[320]));
				Assert.True(session.EndSpeak());

				Assert.Contains("Speaker 60000000-0000-0000-0000-000000000001 received 320 bytes", standIn.Log);
				// The id ending in 3 is Yard Speaker in the sample system, and it must receive no
				// audio.
				Assert.DoesNotContain("Speaker 60000000-0000-0000-0000-000000000003 received", standIn.Log);
				Assert.False(new SpeakerSession(systemInfo, new List<SpeakerDevice>()).Connect());
				SpeakerSession noAnswer = new SpeakerSession(systemInfo, speakers["Yard Speaker"]);
				// A short timeout, so a session whose only speaker does not answer fails Connect
				// without a long wait.
				noAnswer.ConnectionTimeout = 500;
				Assert.False(noAnswer.Connect());
			}
		}

		/// <summary>
		/// An outgoing audio server on a free port of 127.0.0.1 that answers the first request of one
		/// connection with the pieces, a pause after each, then keeps the connection open a while.
		/// </summary>
		private static int AnswerInPieces(params string[] pieces)
		{
			// Port 0 lets the system pick a free port, and the listener is started before the
			// thread, so a client can connect as soon as the port is returned.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Thread server = new Thread(delegate ()
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					// A single read of up to 4096 bytes consumes the request before any answer is
					// written.
					stream.Read(new byte[4096], 0, 4096);
					foreach (string piece in pieces)
					{
						byte[] bytes = Encoding.ASCII.GetBytes(piece);
						stream.Write(bytes, 0, bytes.Length);
						Thread.Sleep(300);
					}
					// Holds the connection open so the client can parse the answer before the
					// socket closes.
					Thread.Sleep(3000);
				}
				listener.Stop();
			});
			server.IsBackground = true;
			server.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		private static SpeakerConnectionClient Client(int port)
		{
			SpeakerConnectionClient client = new SpeakerConnectionClient();
			client.ServerIPAddress = "127.0.0.1";
			client.ServerPort = port;
			client.Token = "token";
			client.DeviceIds = new List<Guid> { Guid.NewGuid() };
			return client;
		}

		[Fact]
		public void ClientReadsAnswerLinesAcrossSegmentsAndFailsCleanlyOnOverlongOnes()
		{
			// The X-MethodName header is split across two writes, so the client must join the line
			// across reads to reach Initializing.
			SpeakerConnectionClient split = Client(AnswerInPieces("HTTP/1.1 200 OK\r\nX-Meth", "odName: connect\r\nContent-Length: 0\r\n\r\n"));
			Assert.True(split.Connect());
			Assert.True(StandIn.WaitFor(() => split.ClientState == ClientState.Initializing));

			// 4999 + 1 = 5000 characters end in a bare carriage return with no line feed, and the
			// client must go into ErrorDetected.
			SpeakerConnectionClient overlong = Client(AnswerInPieces(new string('x', 4999) + "\r"));
			Assert.True(overlong.Connect());
			Assert.True(StandIn.WaitFor(() => overlong.ClientState == ClientState.ErrorDetected));
			overlong.Disconnect();
			// Once disconnected after the error, Connect is expected to fail, and to fail again on
			// a second try.
			Assert.False(overlong.Connect());
			Assert.False(overlong.Connect());
		}
	}
}
