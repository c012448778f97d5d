using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Net;
using System.Text;
using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.GenericEventSender
{
	///<summary>
	/// Send Generic event using UDP or TCP
	///</summary>
	[GuidAttribute("26CCABCC-916C-4948-BF53-D4679AE769F4"), ClassInterface(ClassInterfaceType.None), ComVisible(true), Description("Send Generic event using UDP or TCP")]
    [ToolboxBitmap(typeof(GenericEvent)), ComSourceInterfaces(typeof(IGenericEvent))]
	public class GenericEvent : Component, IGenericEvent
	{
		/// <summary>
		/// Sends a Generic Event to a Management server.
		/// </summary>
		/// <param name="serverUrl">http://SERVERNAME:PORTNUMBER/GenericEvent
		/// The host and port of the URL define where the event is sent.</param>
		/// <param name="genericEvent">Value to be sent to the Management Server</param>
		/// <param name="protocolType">Type of connection</param>
		/// <returns>true if sending event succeeds</returns>
		public bool Trigger(string serverUrl, string genericEvent, Protocol protocolType)
		{
            bool returnSuccess = false;
            //http://servername/GenericEvent
            Uri uri = new Uri(serverUrl);
            try
            {
                switch (protocolType)
                {
                    case Protocol.Udp:
                        UdpClient udpClient = new UdpClient();
                        IPHostEntry iPHostEntry = Dns.GetHostEntry(uri.Host);
                        // Only the first resolved address is tried, so a host resolving to several
                        // addresses may hit an unreachable one.
                        IPEndPoint iPEndPoint = new IPEndPoint(iPHostEntry.AddressList[0], uri.Port);

                        // ASCII encoding turns any non-ASCII character into '?'.
                        byte[] sendData = Encoding.ASCII.GetBytes(genericEvent);
                        udpClient.Send(sendData, sendData.Length, iPEndPoint);
                        // An exception before this line skips Close, and the socket is left for
                        // finalization.
                        udpClient.Close();
                        break;
                    case Protocol.Tcp:
                        iPHostEntry = Dns.GetHostEntry(uri.Host);
                        TcpClient tcpClient = new TcpClient(iPHostEntry.AddressList[0].ToString(), uri.Port);
                        // Translate the passed message into ASCII and store it as a Byte array.
                        sendData = Encoding.ASCII.GetBytes(genericEvent);

                        // Get a client stream for reading and writing. 
                        NetworkStream stream = tcpClient.GetStream();

                        // Send the message to the connected TcpServer. 
                        stream.Write(sendData, 0, sendData.Length);

                        //Received data
                        sendData = new byte[256];
                        // Blocks until the server replies or closes the connection. The up to 256
                        // bytes received are discarded.
                        stream.Read(sendData, 0, sendData.Length);

                        // Close everything.
                        stream.Close();
                        tcpClient.Close();
                        break;
                    default:
                        return false;
                }
                returnSuccess = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.GetType() + ": " + e.Message + "\n" + e.StackTrace);
                // Every send or resolve failure is traced and reported as false, never thrown.
                return false;
            }
            return returnSuccess;
		}
	}
}
