/*
 * Entered from EnabledAndAvailableState when disabling starts, this state keeps disconnect
 * possible while no longer enabled or available, and moves to DisabledState once the disable
 * completes.
 */
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState
{
	internal class DisabledButAvailableForDisconnectState : AvailableStateBase
    {
		public DisabledButAvailableForDisconnectState(IBluetoothAvailableContext context)
			: base(context)
		{
			Enabled = false;
			IsAvailable = false;
		    IsAvailableForDisconnect = true;
		}

        public override void OnEnabledChanging()
        {
            Logger.Instance.Warning("DisabledButAvailableForDisconnectState.OnEnabledChanging: Unexpected EnabledChanging event.");
		}

        /// <summary>
        /// A false value finishes the disable; true is not expected here and is only logged,
        /// leaving the state unchanged.
        /// </summary>
        public override void OnEnabledChanged(bool newValue)
		{
			if (!newValue)
			{
				Context.ChangeState(new DisabledState(Context));
			}
			else
			{
				Logger.Instance.Warning("DisabledButAvailableForDisconnectState.OnEnabledChanged: Unexpected EnabledChanged event with newValue == True.");
			}
		}
	}
}
