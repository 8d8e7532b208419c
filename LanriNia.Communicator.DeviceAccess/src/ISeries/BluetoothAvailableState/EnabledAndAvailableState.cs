/*
 * Bluetooth is on and a port was found, so all three flags are true.
 */
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState
{
	internal class EnabledAndAvailableState : AvailableStateBase
	{
		public EnabledAndAvailableState(IBluetoothAvailableContext context)
			: base(context)
		{
			Enabled = true;
			IsAvailable = true;
            IsAvailableForDisconnect = true;
        }

        /// <summary>
        /// Moves to DisabledButAvailableForDisconnectState as soon as disabling starts, so
        /// disconnect stays possible until the change completes.
        /// </summary>
        public override void OnEnabledChanging()
        {
            Context.ChangeState(new DisabledButAvailableForDisconnectState(Context));
        }

        public override void OnEnabledChanged(bool newValue)
		{
            Logger.Instance.Warning("EnabledAndAvailableState.OnEnabledChanged: Unexpected EnabledChanged event.");
		}
	}
}
