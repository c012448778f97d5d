using System;
using System.Runtime.InteropServices;
using VideoOS.Sdk.SystemInformation;
using VideoOS.Sdk.SystemInformation.ComInterfaces;

namespace VideoOS.Sdk.Central.ComInterfaces
{
	/// <summary>
	/// The <c>ICentralEvents</c> declarations for the <see cref="Central"/> class.<br/>
	/// When using matrix functionality events are send when matrix windows are controlled by external applications.<br/>
	/// When using central functionality events are send when alivetimer event occurs.
	/// </summary>
	[Guid("FEA3F621-59FC-4b71-A846-F4A685ABC17D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICentralEvents : IConnectionStatesEvents
	{
		#region Connection state

		/// <summary>
		/// Event is send when the connection state to the VMS has changed.
		/// </summary>
		[DispId(1)]
		void ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e);

		#endregion

		/// <summary>
		/// Event is send when the information regarding the system is updated. 
		/// The update interval is controlled by the property <see cref="Central.SystemInfoUpdateInterval"/>.<br/>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">The change informationis described by <see cref="SystemStatusEventArgs"/>.</param>
		[DispId(2)]
		void SystemStatusUpdated(object sender, SystemStatusEventArgs e);

		/// <summary>
		/// Event is send when the device is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">The event information is described by <see cref="DeviceEventArgs"/>.</param>
		[DispId(3)]
		void DeviceEvent(object sender, DeviceEventArgs e);
	
		/// <summary>
		/// Event is send when camera statistics is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">The event information is described by <see cref="CameraStatisticsEventArgs"/>.</param>
		[DispId(4)]
		void CameraStatisticsUpdated(object sender, CameraStatisticsEventArgs e);		
	}
}
