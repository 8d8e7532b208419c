/*
 * Resting state while Bluetooth is off: all three flags are false and only an enabled event moves
 * it on.
 */
namespace LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState
{
	internal class DisabledState : AvailableStateBase
	{
		public DisabledState(IBluetoothAvailableContext context)
			: base(context)
		{
			Enabled = false;
			IsAvailable = false;
		    IsAvailableForDisconnect = false;
		}

        public override void OnEnabledChanging()
        {
        }

        /// <summary>
        /// The next state depends on whether the port is available at this moment; if not, the next
        /// state keeps polling for it.
        /// </summary>
        public override void OnEnabledChanged(bool newValue)
		{
			if (newValue)
			{
				if (Context.IsPortAvailable())
				{
					Context.ChangeState(new EnabledAndAvailableState(Context));
				}
				else
				{
					Context.ChangeState(new EnabledButNotAvailableState(Context));
				}
			}
		}
	}
}
