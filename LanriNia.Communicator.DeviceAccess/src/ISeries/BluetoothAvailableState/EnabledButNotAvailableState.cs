/*
 * Bluetooth is on but no port is available yet, so a timer polls Context.IsPortAvailable until one
 * appears or disabling starts. The timer callback and OnEnabledChanging share _stateLock and
 * _stopped so that only one of them performs a transition.
 */
using System.Threading;
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState
{
	internal class EnabledButNotAvailableState : AvailableStateBase
	{
		/// <summary>
		/// Used as both the first delay and the repeat period in milliseconds, so polls run at 500,
		/// 1000, 1500 ms and onward.
		/// </summary>
		private const int BetulaWatchdogTimeout = 500;

		private readonly Timer _betulaWatchdog;

		private readonly object _stateLock = new object();

		/// <summary>
		/// Set once a transition is chosen; a timer callback that arrives afterwards sees it and
		/// returns without acting.
		/// </summary>
		private bool _stopped;

		public EnabledButNotAvailableState(IBluetoothAvailableContext context)
			: base(context)
		{
			Enabled = true;
			IsAvailable = false;
            IsAvailableForDisconnect = false;

            _betulaWatchdog = new Timer(BetulaWatchdogCallback);
			StartBetulaWatchdog();
		}

        public override void OnEnabledChanging()
        {
            lock (_stateLock)
            {
                if (!_stopped)
                {
                    _stopped = true;
                    StopBetulaWatchdog();
                }

                // Goes straight to DisabledState rather than through the disconnect state, since
                // no port ever became available here.
                Context.ChangeState(new DisabledState(Context));
            }
        }

        public override void OnEnabledChanged(bool newValue)
		{
            Logger.Instance.Warning("EnabledButNotAvailableState.OnEnabledChanged: Unexpected EnabledChanged event.");
		}

		public override void Dispose()
		{
			_betulaWatchdog.Dispose();
		}

		private void StartBetulaWatchdog()
		{
			_betulaWatchdog.Change(BetulaWatchdogTimeout, BetulaWatchdogTimeout);
		}

		private void StopBetulaWatchdog()
		{
			_betulaWatchdog.Change(-1, -1);
		}

		private void BetulaWatchdogCallback(object state)
		{
			lock (_stateLock)
			{
				if (_stopped)
				{
					return;
				}

				if (Context.IsPortAvailable())
				{
					Logger.Instance.Info("BetulaWatchdog: Found available BT device.");

					_stopped = true;
					StopBetulaWatchdog();

					Context.ChangeState(new EnabledAndAvailableState(Context));
				}
			}
		}
	}
}
