using System;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.Central.ComInterfaces
{
	/// <summary>
	/// The <c>ICameraStatisticsEventArgs</c> declarations for the <see cref="CameraStatisticsEventArgs"/> class.<br/>
	/// Used together with the CameraStatisticsUpdated event or as a result of the RequestCameraStatistics call.
	/// </summary>
	[Guid("31B9BAEB-17BA-46f9-B7D2-D640EAC412DC")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICameraStatisticsEventArgs
    {
		/// <summary>
		/// Camera statistics for this event.
		/// </summary>
		CameraStatistics CameraStatistics { get; }
	}
}
