using System;
using System.Runtime.InteropServices;

namespace VideoOS.Sdk.Central.ComInterfaces
{
	/// <summary>
	/// The <c>ICameraStatistics</c> is the base interface for the <see cref="CameraStatistics"/> class.
	/// </summary>
	[Guid("69C84E34-0336-4b35-B54A-CBEF379F574D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface ICameraStatistics
	{
		/// <summary>
		/// The time when the camera was started.
		/// </summary>
		DateTime SpawnTime { get; }
		
		/// <summary>
		/// The guid of the camera.
		/// </summary>
		String Id{ get; }

		/// <summary>
		/// The guid of the camera.
		/// </summary>
		String guid{ get; }

		/// <summary>
		/// Name of the camera.
		/// </summary>
		String Name { get; }

		/// <summary>
		/// Codec used by the camera.
		/// </summary>
		String Codec{ get; }

		/// <summary>
		/// Width of the incomming image.
		/// </summary>
		int Width { get; } 

		/// <summary>
		/// Height of the incomming image.
		/// </summary>
		int Height { get; }
		
		/// <summary>
		/// Incomming FPS.
		/// </summary>
		double FPS { get; }

		/// <summary>
		/// The banwidth used to receive images.
		/// </summary>
		double ReceivedKBytes{ get; } // The banwidth to Spawn - received KB

		/// <summary>
		/// Number of frames received.
		/// </summary>
		int TotalFrames { get; }

		/// <summary>
		/// Number of frames with activ motion dection.
		/// </summary>
		int MotionDetection{ get; }

		/// <summary>
		/// Number of times the camera has not responce, This indicates bad video stream.
		/// </summary>
		int NotResponceNumber{get;} // Number of timoes the camera has not responce,Bad video stream

		/// <summary>
		/// Number of activ users.
		/// </summary>
		string Active { get; }

		/// <summary>
		/// Number of users connecting.
		/// </summary>
		string Connecting { get; }

		/// <summary>
		/// Number of users and components using the camera.
		/// </summary>
		string Running { get; }
	}
}
