using System.Runtime.InteropServices;

namespace VideoOS.Sdk.GenericEventSender
{
	/// <summary>
	/// Transport used to send a generic event.
	/// </summary>
	[ComVisible(true)]
	public enum Protocol
	{
		Udp,
		Tcp,
	}
}
