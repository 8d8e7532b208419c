/*
 * Wraps a System.Threading.Timer behind ITimer; Stop disposes the timer and clears it, so the next
 * Start builds a new one.
 */
using System.Threading;

namespace LanriNia.Communicator.Utilities.DotNet
{
    public class TimerWrapper: ITimer
    {
        private Timer _timer;

        public void Start(TimerCallback delegatCallback, object state, int dueTime, int period)
        {
            // InRun is set even when a timer already exists, and in that case the new callback,
            // state and times are ignored.
            InRun = true;
            if (_timer == null)
            {
                _timer = new Timer(delegatCallback, state, dueTime, period);
            }
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }

            InRun = false;
            _timer = null;
        }

        public void Dispose()
        {
            Stop();
        }

        public bool InRun { get; private set; }
    }
}
