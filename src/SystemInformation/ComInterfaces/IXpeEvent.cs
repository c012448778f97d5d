using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VideoOS.Common.Proxy.Server;

namespace VideoOS.Sdk.SystemInformation.ComInterfaces
{
	/// <summary>
	/// The <see cref="XpeEvent"/> interface declarations.
	/// </summary>
	[Guid("EB4B4177-9E1F-4BB0-B085-50FBD021D03E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IXpeEvent
	{
		/// <summary>
		/// The id of the event.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// The full name of the event.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// The name of the event.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The type of the event.
		/// </summary>
		string EventType { get; }

		/// <summary>
		/// True for a camera event.
		/// </summary>
		bool IsCameraEvent { get; }

		/// <summary>
		/// The camera of a camera event.
		/// </summary>
		Camera Camera { get; }

		/// <summary>
		/// The recorder of the event.
		/// </summary>
		Recorder Recorder { get; }

		/// <summary>
		/// Triggers the event.
		/// </summary>
		void Trigger();

		/// <summary>
		/// Triggers the event for a camera.
		/// </summary>
		void Trigger(Camera camera);

		/// <summary>
		/// Triggers the event for a device group.
		/// </summary>
		void Trigger(GroupInfo deviceGroupInfo);

		/// <summary>
		/// Triggers the event for a device and a device group.
		/// </summary>
		void Trigger(string device, string deviceGroup);

		/// <summary>
		/// Triggers the event for devices and device groups.
		/// </summary>
		void Trigger(string[] devices, string[] deviceGroups);

		/// <summary>
		/// Gets the alerts of this event around a time.
		/// </summary>
		AlertCollection GetAlertsAtTime(DateTime Time, int hoursBefore, int maxCountBefore, int hoursAfter, int maxCountAfter);

		/// <summary>
		/// Gets the alerts of this event before now.
		/// </summary>
		AlertCollection GetAlertsNow(int hoursBefore, int maxCountBefore);
	}
}
