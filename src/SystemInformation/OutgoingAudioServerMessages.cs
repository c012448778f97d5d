/*
 * Turns each step of an outgoing-audio session into one byte array. A public builder picks the
 * method name, any extra headers and the content, and BuildRequest puts the HTTP-style head in
 * front with a Content-Length equal to the content's byte count. Connect, initialize and
 * beginspeak carry XML from BuildXml, speak carries raw audio, and endspeak and uninitialize carry
 * nothing. ReadResponseXml works the other way, turning an answer's XML into guids.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// Builds the requests of the outgoing audio service and reads its answers. A request is a
	/// request line, the headers X-RequestId, X-MethodName and Content-Length, a blank line and
	/// the content: XML listing the device guids, or the audio bytes of a speak request.
	/// </summary>
	internal static class OutgoingAudioServerMessages
	{
		internal static byte[] BuildConnectRequest(int requestId, string token)
		{
			// No mode is passed, so the root gets no mode attribute:
			// <connect><token>…</token></connect>.
			return BuildRequest(requestId, "connect", "", BuildXml("connect", "token", new string[] { token }, null));
		}

		internal static byte[] BuildInitializeRequest(int requestId, string mode, IEnumerable deviceIds)
		{
			return BuildRequest(requestId, "initialize", "", BuildXml("initialize", "device", deviceIds, mode));
		}

		internal static byte[] BuildBeginSpeakRequest(int requestId, string mode, IEnumerable deviceIds, bool exclusive)
		{
			// Concatenating the bool writes "True" or "False"; the extra header carries its own
			// line ending.
			return BuildRequest(requestId, "beginspeak", "X-Exclusive: " + exclusive + "\r\n", BuildXml("beginspeak", "device", deviceIds, mode));
		}

		internal static byte[] BuildSpeakRequest(int requestId, int seqNumber, byte[] audioData, int channels, int bitsPerSample, int samplesPerSecond)
		{
			// Invariant culture keeps the numbers as plain digits whatever the thread culture is.
			string headers = string.Format(CultureInfo.InvariantCulture, "X-SequenceNumber: {0}\r\nX-Channels: {1}\r\nX-BitsPerSample: {2}\r\nX-SamplesPerSecond: {3}\r\n", seqNumber, channels, bitsPerSample, samplesPerSecond);
			return BuildRequest(requestId, "speak", headers, audioData);
		}

		internal static byte[] BuildEndSpeakRequest(int requestId)
		{
			// An empty body gives Content-Length: 0.
			return BuildRequest(requestId, "endspeak", "", new byte[0]);
		}

		internal static byte[] BuildUninitializeRequest(int requestId)
		{
			return BuildRequest(requestId, "uninitialize", "", new byte[0]);
		}

		/// <summary>
		/// Reads the device guids listed in the content of an answer.
		/// </summary>
		internal static void ReadResponseXml(string xml, out ArrayList guids)
		{
			guids = new ArrayList();
			XmlDocument document = new XmlDocument();
			// Throws on malformed XML, or on a device element whose text is not a guid; //device
			// matches device elements at any depth.
			document.LoadXml(xml);
			foreach (XmlNode device in document.SelectNodes("//device"))
				guids.Add(new Guid(device.InnerText));
		}

		private static byte[] BuildRequest(int requestId, string methodName, string headers, byte[] content)
		{
			// Request 3 with endspeak gives "…X-RequestId: 3\r\nX-MethodName:
			// endspeak\r\nContent-Length: 0\r\n\r\n"; extra headers must end in \r\n.
			string head = string.Format(CultureInfo.InvariantCulture, "POST /outgoingaudio HTTP/1.1\r\nX-RequestId: {0}\r\nX-MethodName: {1}\r\n{2}Content-Length: {3}\r\n\r\n", requestId, methodName, headers, content.Length);
			byte[] headBytes = Encoding.UTF8.GetBytes(head);
			byte[] message = new byte[headBytes.Length + content.Length];
			Buffer.BlockCopy(headBytes, 0, message, 0, headBytes.Length);
			Buffer.BlockCopy(content, 0, message, headBytes.Length, content.Length);
			return message;
		}

		private static byte[] BuildXml(string root, string item, IEnumerable values, string mode)
		{
			MemoryStream stream = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(stream, new UTF8Encoding(false));
			writer.WriteStartElement(root);
			if (mode != null)
				writer.WriteAttributeString("mode", mode);
			foreach (object value in values)
				writer.WriteElementString(item, value.ToString());
			writer.WriteEndElement();
			// Flushing before ToArray pushes the writer's buffered bytes into the stream;
			// UTF8Encoding(false) writes no byte-order mark, and no XML declaration is written.
			writer.Flush();
			return stream.ToArray();
		}
	}
}
