/*
 * A final state that reports the device as neither connected nor idle and exposes the stop reason
 * through Details. It owns no timer, so its Cleanup, which the finalizer also calls, does nothing.
 */
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.PDU;
using LanriNia.Communicator.GSMContracts;


namespace LanriNia.Communicator.GSM.GSMDevice
{
    /// <summary>
    /// State where the driver has been stopped
    /// </summary>
    internal class GSMDeviceStoppedState : GSMDeviceState
	{

		private readonly StoppedReason _reason;

        internal GSMDeviceStoppedState(IGSMDeviceContext context, StoppedReason reason)
            : base(context)
        {
			_reason = reason;
		}

		~GSMDeviceStoppedState()
		{
			Cleanup();
		}

		protected override void Cleanup()
		{

		}

		internal override bool Connected
		{
			get
			{
				return false;
			}
		}

        internal override bool Idle
        {
            get
            {
                return false;
            }
        }

		internal override GSMDeviceStateType StateType
		{
			get
			{
				return GSMDeviceStateType.Stopped;
			}
		}


		/// <summary>
		/// Returns the StoppedReason given to the constructor, boxed as object.
		/// </summary>
		internal override object Details
		{
			get
			{
				return _reason;
			}
		}

		public override string ToString()
        {
            return ("Stopped");
        }


	}
}
