/*
 * Base for the Bluetooth availability states: each concrete state fixes Enabled, IsAvailable and
 * IsAvailableForDisconnect in its constructor and reacts to enable events by asking Context to
 * switch states.
 */
namespace LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState
{
	internal abstract class AvailableStateBase : IAvailableState
	{
        public abstract void OnEnabledChanging();

        public abstract void OnEnabledChanged(bool newValue);

        protected AvailableStateBase(IBluetoothAvailableContext context)
		{
			Context = context;
		}

		public bool Enabled { get; protected set; }

		public bool IsAvailable { get; protected set; }

        public bool IsAvailableForDisconnect { get; protected set; }

        protected IBluetoothAvailableContext Context { get; }

		public virtual void Dispose()
		{
		}
	}
}
