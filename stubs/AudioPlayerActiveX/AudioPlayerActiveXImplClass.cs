// Stand-in for the audio player ActiveX interop assembly. It has only the members that
// VideoOS.Sdk.UI.AudioControl calls: it parses the connection XML, tries the host and port in it,
// raises OnConnectionAttemptCompleted with the result, and prints each call. It plays no audio.
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Xml;

namespace VideoOS.RemoteViewer.AudioPlayerActiveXDotNet
{
	/// <summary>
	/// Raised when a connection attempt has ended.
	/// </summary>
	public delegate void OnConnectionAttemptCompletedEventHandler(bool bConnectionSuccessful);

	/// <summary>
	/// The audio player.
	/// </summary>
	public class AudioPlayerActiveXImplClass
	{
		/// <summary>
		/// Raised with the result of ConnectUsingConfigurationXml.
		/// </summary>
		public event OnConnectionAttemptCompletedEventHandler OnConnectionAttemptCompleted;

		/// <summary>
		/// Reads hostname, port and connectparam from the device XML and tries a TCP connection to
		/// the host and port. Returns false when the XML cannot be read.
		/// </summary>
		public bool ConnectUsingConfigurationXml(string userName, string password, string configurationXml)
		{
			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml(configurationXml);
			}
			catch (XmlException)
			{
				Print("ConnectUsingConfigurationXml: unreadable XML");
				return false;
			}
			XmlElement device = document.DocumentElement;
			string host = device["hostname"].InnerText;
			int port = int.Parse(device["port"].InnerText, CultureInfo.InvariantCulture);
			string connectParam = device["connectparam"] == null ? "" : device["connectparam"].InnerText;
			bool connected = false;
			try
			{
				using (TcpClient client = new TcpClient(host, port))
					connected = client.Connected;
			}
			catch (SocketException)
			{
			}
			Print(string.Format("ConnectUsingConfigurationXml user={0} host={1} port={2} connectparam={3} connected={4}", userName, host, port, connectParam, connected));
			if (OnConnectionAttemptCompleted != null)
				OnConnectionAttemptCompleted(connected);
			return true;
		}

		public void Disconnect()
		{
			Print("Disconnect");
		}

		public void LiveStart()
		{
			Print("LiveStart");
		}

		public void LiveStop()
		{
			Print("LiveStop");
		}

		/// <summary>
		/// The time is milliseconds since 1970-01-01 UTC.
		/// </summary>
		public void PlaybackStart(double time, short direction, double speed)
		{
			DateTime playTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time).ToLocalTime();
			Print(string.Format(CultureInfo.InvariantCulture, "PlaybackStart time={0:o} direction={1} speed={2}", playTime, direction, speed));
		}

		public void PlaybackStop()
		{
			Print("PlaybackStop");
		}

		public void SetVolume(double volume)
		{
			Print(string.Format(CultureInfo.InvariantCulture, "SetVolume {0}", volume));
		}

		public void SetMuting(bool mute)
		{
			Print("SetMuting " + mute);
		}

		private static void Print(string text)
		{
			Console.WriteLine("AudioPlayer: " + text);
		}
	}
}
