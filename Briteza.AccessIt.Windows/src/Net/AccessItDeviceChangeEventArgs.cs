/*
 * Carries one device change notification: the affected device and whether it was added, removed or
 * changed state. Only this assembly can create these arguments.
 */
using System;

namespace Briteza.AccessIt.Windows.Net
{
	public delegate void AccessItDeviceChangeHandler(object sender, AccessItDeviceChangeEventArgs args);

	public enum DeviceChangeType
	{
		Add,
		Remove,
		StateChange
	}

	public class AccessItDeviceChangeEventArgs : EventArgs
	{
		internal AccessItDeviceChangeEventArgs(IAccessItDevice changedDevice, DeviceChangeType changeType)
		{
			this.Device = changedDevice;
			this.ChangeType = changeType;
		}

		public IAccessItDevice Device { get; private set; }

		public DeviceChangeType ChangeType { get; private set; }
	}
}
