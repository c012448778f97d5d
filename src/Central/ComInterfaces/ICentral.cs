using System;
using System.Runtime.InteropServices;
using VideoOS.Sdk.SystemInformation;
using VideoOS.Sdk.Central;

namespace VideoOS.Sdk.Central.ComInterfaces
{
	/// <summary>
	/// The interface for the central class.
	/// </summary>
	[Guid("8F6AC7D0-AA17-44ff-8369-24F59F21B17C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICentral
	{
		/// <summary>
		/// How often based timer events occur.
		/// </summary>
		int AliveInterval { get; } 
		
		/// <summary>
		/// Closes connection.
		/// </summary>
		void Close();

		/// <summary>
		/// Connects to the central server.
		/// </summary>
		/// <param name="serverAddress">Central Server Address.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <returns>True if there is no error connecting.</returns>
		bool Connect(string serverAddress, string userName, string password);

		/// <summary>
		/// Returns the connection state to the Central server.<br/>
		/// If connected NameServiceConnectionState.Connected is returned.<br/>
		/// </summary>
		ConnectStates ConnectionState { get; }

		/// <summary>
		/// Gets the access to the central device.
		/// </summary>
		CentralDeviceCollection Devices { get; }

		/// <summary>
		/// True if connected to a VMS server.
		/// </summary>
		bool IsConnected { get; }
		
		/// <summary>
		/// Status update interval in seconds. When set, sends a <see cref="SystemStatusEventArgs"/> event every seconds specified<br/>
		/// If this value is set to 0 no status updates will be send. Default value is 600 (10 min)
		/// </summary>
		int SystemInfoUpdateInterval { get; set; }

		/// <summary>
		/// Requests camera statistics.
		/// </summary>
		/// <param name="guid">Camera guid.</param>
		/// <param name="Reset">Reset flag, to reset the statistics coutners.</param>
		void RequestCameraStatistics(string guid, string Reset);

		/// <summary>
		/// Requests camera statistics list.
		/// </summary>
		/// <param name="Reset">Reset flag, to reset the statistics coutners.</param>
		void RequestCameraStatisticsList(string Reset);
	}
}
