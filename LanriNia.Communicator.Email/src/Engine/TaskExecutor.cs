using System;
using System.Threading;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.Email.Engine
{
    public class TaskExecutor : IDisposable
    {
        private readonly Timer _executionTimer;
        private readonly ITask _task;

        private long _executionDuration;
        private DateTime _executionStart;
        private volatile bool _started;
        private volatile bool _waitingForOperationComplete;

        public TaskExecutor(ITask task)
        {
            _task = task;
            // Created disarmed with both due time and period infinite; nothing runs until Start.
            _executionTimer = new Timer(Execute, null, Timeout.Infinite, Timeout.Infinite);
        }

        public event EventHandler Executed = delegate { };
        public event EventHandler ExecutionDurationExceeded = delegate { };

        public bool Executing
        {
            get { return _started; }
        }

        public void Dispose()
        {
            using (var mre = new ManualResetEvent(false))
            {
                // The Dispose overload signals the event only after running callbacks finish, so
                // the wait blocks until none is in flight.
                _executionTimer.Dispose(mre);
                mre.WaitOne();
            }
            GC.SuppressFinalize(this);
        }

        public void Start(long executionTimeout)
        {
            // Due time 0 runs the first execution at once. After that it repeats every
            // executionTimeout milliseconds.
            _executionTimer.Change(0, executionTimeout);
            _started = true;
        }

        public void Start(long executionTimeout, long executionDuration)
        {
            // A duration of 0 means no limit, see ExecutionDurationIsOver.
            _executionStart = DateTime.Now;
            _executionDuration = executionDuration;
            Start(executionTimeout);
        }

        public void Stop()
        {
            _executionTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _started = false;
        }

        private bool CanExecute()
        {
            return _started && !_waitingForOperationComplete;
        }

        private void Execute(object state)
        {
            // Stops overlap when a tick arrives while the previous task is still running.
            if (CanExecute())
            {
                WaitForOperationComplete();

                if (ExecutionDurationIsOver())
                {
                    // On this branch the busy flag is not cleared, so every later tick is skipped
                    // until a new executor is created.
                    InvokeHelper.InvokeIfRequired(() => ExecutionDurationExceeded(this, EventArgs.Empty));
                }
                else
                {
                    _task.Execute();

                    InvokeHelper.InvokeIfRequired(() => Executed(this, EventArgs.Empty));

                    ReleaseOperationComplete();
                }
            }
        }

        private bool ExecutionDurationIsOver()
        {
            // The check is skipped when Start was called without a duration.
            if (_executionStart == DateTime.MinValue || _executionDuration == 0)
            {
                return false;
            }

            // Example: a start at 10:00:00 with a 60000 ms duration is over after 10:01:00.
            return _executionStart.AddMilliseconds(_executionDuration) < DateTime.Now;
        }

        private void ReleaseOperationComplete()
        {
            _waitingForOperationComplete = false;
        }

        private void WaitForOperationComplete()
        {
            _waitingForOperationComplete = true;
        }
    }
}
