using System;
using System.Collections.Generic;
using System.Timers;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    // Implementation of MultiTimer using .NET build in System.Timers.Timer
    class TimerBasedMultiTimer : MultiTimer, IDisposable
    {
        #region Fields & properties

        // Built-in timer
        private System.Timers.Timer _timer;
        // Queue for keeping delegates and ticking times ordered by priority
        private PriorityQueue<long, MultiTimerDelegateEntry> _delegateQueue = new PriorityQueue<long, MultiTimerDelegateEntry>(GetPriority);

        // Flag for releasing resources and eliminating memory leaks
        private bool _disposed;
        // Re-entrancy flag for preventing bugs from delegates that take too long to execute
        private bool _inTick = false;
        // Guards the queue and the re-entrancy flag between pool threads and callers
        private readonly object _syncRoot = new object();

        #endregion


        #region Constructors, destructors, factories

        // Destructor
        ~TimerBasedMultiTimer()
        {
            // Runs the same clean-up as Dispose; CleanUp also suppresses finalization, so a
            // disposed instance never reaches this again.
            CleanUp();
        }

        #endregion


        #region Public methods

        // Releases resources and eliminates memory leaks
        private void CleanUp()
         {
            // Every exception here is swallowed, so a failed Dispose of the timer still marks the
            // instance as disposed.
            try
            {
                if (!_disposed)
                {
                    if (_timer != null)
                    {
                        _timer.Enabled = false;
                        _timer.Dispose();
                        // Nulling the fields after the first pass means later calls find nothing
                        // left to release.
                        _timer = null;
                    }
                    if (_delegateQueue != null)
                    {
                        _delegateQueue.Clear();
                        _delegateQueue = null;
                    }
                }
                // Set even when the block above was skipped, so repeated calls are harmless.
                _disposed = true;
                GC.SuppressFinalize(this);
            }
            catch (Exception)
            {
                // Just ignore
            }
         }

        // Implements IDisposable
        public void Dispose()
        {
            CleanUp();
        }

        // Default constructor
        public TimerBasedMultiTimer()
        {
            try
            {
                // The timer starts disabled; it only runs once Register puts an entry in the queue
                // and Enable turns it on.
                _timer = new System.Timers.Timer();
                _timer.Enabled = false;
                _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            }
            catch (Exception)
            {
                // Just ignore
            }
        }

        // Delegate for getting priority of MultiTimer items (by method)
        private static long GetPriority(MultiTimerDelegateEntry entry)
        {
            // If NextTick cannot be converted to file time, the priority falls back to 0.
            try
            {
                // Key value pairs are sorted by ascending order - that's why we are negating the result
                return -entry.NextTick.ToFileTime();
            }
            catch (Exception)
            {
                // Just ignore
            }
            // Reached only when the conversion above threw.
            return 0;
        }

        // Timer elapsed event, which pops queued entries, executes OnTicks and pushes them back to queue with new ticking times
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Prevents recursive calls
            lock (_syncRoot)
            {
                if (_inTick)
                    return;
                // Set before the handler runs; the finally block clears it even when the
                // handler throws.
                _inTick = true;
            }
            try
            {
                try
                {
                    // The timer is stopped first so a long OnTickHandler cannot be overlapped by
                    // another Elapsed event.
                    Disable();

                    // First pop the delegate with earliest ticking time, recalculate its ticking time and push it back to the queue
                    MultiTimerDelegateEntry entry;
                    lock (_syncRoot)
                    {
                        entry = _delegateQueue.Pop();
                        // The entry is re-pushed with a new LastTick so the queue re-sorts it by its
                        // next due time before the handler runs.
                        entry.LastTick = DateTime.Now;
                        _delegateQueue.Push(entry);
                    }

                    // Execute OnTick method of the delegate
                    entry.OnTickHandler();
                }
                catch (Exception)
                {
                    // Just ignore
                }
            }
            finally
            {
                // Remove the re-entrancy flag and enable the timer again
                lock (_syncRoot)
                {
                    _inTick = false;
                    // Enable recomputes the interval from the entry now at the head of the queue.
                    Enable();
                }
            }
        }

        // Inherited from MultiTimer
        public override int Register(OnTickHandler OnTick, TimeSpan interval)
        {
            lock (_syncRoot)
            try
            {
                // Stopped so Elapsed cannot pop from the queue while entries are removed and added
                // here.
                Disable();

                // Delete registered delegates with the same ondelegate handler
                foreach (MultiTimerDelegateEntry entry in _delegateQueue)
                {
                    // Only one earlier entry per handler is expected, so the loop stops at the
                    // first match; registering the same handler again replaces its interval.
                    if (entry.OnTickHandler == OnTick)
                    {
                        // Breaking right after Remove keeps the foreach from going on over a
                        // changed collection.
                        _delegateQueue.Remove(entry);
                        break;
                    }
                }

                // Obtain time created entry and add it to the queue
                MultiTimerDelegateEntry newEntry = new MultiTimerDelegateEntry(OnTick, interval);
                // The interval set on the next line is replaced again by Enable, which uses the
                // time left until the head entry is due.
                _delegateQueue.Push(newEntry);
                
                // Set new timers interval
                _timer.Interval = _delegateQueue.Peek().Interval.TotalMilliseconds;

                Enable();
                // Callers keep this ID for Unregister; -1 means registration failed.
                return newEntry.ID;
            }
            catch (Exception)
            {
                // Just ignore
            }
            return -1;
        }

        // Inherited from MultiTimer
        public override void Unregister(int id)
        {
            lock (_syncRoot)
            try
            {
                // After disposal the queue is null, so nothing is done.
                if (!_disposed)
                {
                    Disable();

                    // Delete entry with matching id
                    foreach (MultiTimerDelegateEntry entry in _delegateQueue)
                    {
                        if (entry.ID == id)
                        {
                            _delegateQueue.Remove(entry);
                            break;
                        }
                    }

                    // If the queue is now empty, Peek yields no entry and the timer stays
                    // disabled.
                    Enable();
                }
            }
            catch (Exception)
            {
                // Just ignore
            }
        }

        // Disables the internal timer
        private void Disable()
        {
            try
            {
                if (!_disposed)
                {
                    _timer.Enabled = false;
                }
            }
            catch (Exception)
            {
                // just ignore
            }
        }

        // Enables the internal timer
        private void Enable()
        {
            try
            {
                MultiTimerDelegateEntry entry = _delegateQueue.Peek();
                if (entry != null)
                {
                    // Set timer interval to be equal to delay time of the first elapsing delegate
                    TimeSpan toCall = entry.NextTick.Subtract(DateTime.Now);
                    // An entry already overdue gets a 1 ms interval, because a Timer interval must
                    // be positive.
                    if (toCall.TotalMilliseconds <= 0)
                    {
                        _timer.Interval = 1;
                    }
                    else
                    {
                        // Example: NextTick 250 ms from now gives Interval 250.
                        _timer.Interval = toCall.TotalMilliseconds;
                    }

                    // Enable the timer if we are not in the middle of executing a delegate
                    _timer.Enabled = !_inTick;
                }
            }
            catch (Exception)
            {
                // Just ignore
            }
        }

        #endregion
    }
}
