/*
 * Keeps Num Lock on by remembering the last keyboard LED state that the device reports and sending
 * a Num Lock keystroke when that LED is off. Factory rejects a null device.
 */
using System;


namespace Briteza.AccessIt.Windows.Net
{
	public class NumLockEnforcer
	{
		private IAccessItDevice _DeviceToEnforce;

		private KeyboardLed _Led;

		private NumLockEnforcer() { }

		private NumLockEnforcer(IAccessItDevice device)
		{
			if (device == null)
			{
				throw new ArgumentNullException(nameof(device));
			}
			this._DeviceToEnforce = device;
			device.HostDeviceKeyboardLedChanged += Device_HostDeviceKeyboardLedChanged;
		}

		private void Device_HostDeviceKeyboardLedChanged(object sender, KeyboardLed e)
		{
			this._Led = e;
		}

		public static NumLockEnforcer Factory(IAccessItDevice device)
		{
			return new NumLockEnforcer(device);
		}

		public bool Enforce()
		{
			if (!_DeviceToEnforce.IsConnected)
			{
				return true;
			}
			if (_Led.HasFlag(KeyboardLed.Led_NumLock))
			{
				return true;
			}
			// Blocks until the send completes and returns its result. Before any LED event the
			// state is empty, so a keystroke is sent.
			return _DeviceToEnforce.SendEventAsync(KeyboardEvent.NumLock + KeyboardEvent.Stroke, waitForResponse: true).Result;
		}
	}
}
