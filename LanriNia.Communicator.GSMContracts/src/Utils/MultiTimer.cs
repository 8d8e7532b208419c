/*
 * Provides timer services: FormsBasedMultiTimer runs many callbacks, each with its own interval,
 * off a single TimerForm timer, while FormsBasedTimer and FormsBasedTimer2 each wrap one timer
 * behind GenericTimer. The multi-timer keeps its entries in a PriorityQueue ordered by next due
 * time; each tick pops the head, restamps its LastTick, pushes it back, runs its callback, and
 * Enable then re-arms the timer for whichever entry is now due first. Register and Unregister
 * follow the same disable, change queue, Enable sequence, so the timer is re-armed for the current
 * head after each change. FormTimerThreading.Delay waits while still pumping messages.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    /// <summary>
    /// Abstract scheduling API: Register returns an id that Unregister later takes to stop that
    /// callback.
    /// </summary>
    public abstract class MultiTimer
    {
        /// <summary>
        /// Register a delegate to be called at specified interval
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "id-2.0#")]
        public abstract int Register(OnTickHandler OnTick, TimeSpan interval);

        public abstract void Unregister(int id);
    }

    internal class FormsBasedMultiTimer : MultiTimer, IDisposable
    {
        /// <summary>
        /// Any exception here is discarded and leaves _timerForm null; later calls then fail inside
        /// their own catch blocks, so Register returns -1 and no ticks arrive.
        /// </summary>
        public FormsBasedMultiTimer()
        {
            try
            {
                _timerForm = new TimerForm();

                // Kept off until Register calls Enable with something in the queue.
                _timerForm.Timer.Enabled = false;
                _timerForm.Timer.Tick += new EventHandler(Timer_Tick);
            }
            catch (Exception)
            {
            }
        }

        ~FormsBasedMultiTimer()
        {
            CleanUp();
        }

        /// <summary>
        /// The _disposed flag makes the second and later calls skip the teardown, and after it
        /// Disable and Unregister do nothing.
        /// </summary>
        private void CleanUp()
        {
            try
            {
                if (!_disposed)
                {
                    if (_timerForm != null)
                    {
                        _timerForm.Timer.Enabled = false;
                        _timerForm.Dispose();
                        _timerForm = null;
                    }

                    if (_delegateQueue != null)
                    {
                        _delegateQueue.Clear();
                        _delegateQueue = null;
                    }
                }
                _disposed = true;
                GC.SuppressFinalize(this);          // this object is now disposed. Don't call the destructor
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            CleanUp();
        }


        private TimerForm   _timerForm;
        /// <summary>
        /// PriorityQueue keeps higher priorities first, so negating the file time puts the earliest
        /// NextTick at the head: due times 100 and 200 give -100 and -200, and -100 leads.
        /// </summary>
        private PriorityQueue<long, MultiTimerDelegateEntry> _delegateQueue
         = new PriorityQueue<long, MultiTimerDelegateEntry>(GetPriority);
        private bool _disposed = false;
        private bool _inTick = false;

        /// <summary>
        /// ToFileTime throws for times before 1601 UTC; such an entry gets priority 0, which
        /// outranks the negative priority of every later time, so it sorts to the head.
        /// </summary>
        private static long GetPriority(MultiTimerDelegateEntry entry)
        {
            try
            {
                return -entry.NextTick.ToFileTime();
            }
            catch (Exception)
            {
            }
            return 0;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            sender.ToString();
            try
            {
                try
                {
                // Stopping the timer first keeps it from firing again while the callback runs; the
                // finally block re-arms it.
                Disable();

                // _inTick also makes Enable, if reached through Register or Unregister from inside
                // the callback, leave the timer off until this tick's finally block runs.
                if (_inTick)
                {
                    return;     // This should never happen, but just in case
                }
                _inTick = true;

                // The head is the entry due soonest. Setting LastTick before the callback and
                // re-pushing reschedules it one Interval from the start of this tick: with a 5 s
                // interval, a tick at t=0 s makes it due at t=5 s however long the callback takes.
                MultiTimerDelegateEntry entry = _delegateQueue.Pop();
                entry.LastTick = DateTime.Now;
                _delegateQueue.Push(entry);

                LogFactory.RaiseLogEvent(
                    	"Multi timer tick", "Before delegate On-Tick", "Current: " + Convert.ToString(entry.OnTickHandler.Target), LogLevel.Minor);
                // Runs synchronously; an exception is swallowed by the inner catch and the finally
                // block still re-arms the timer.
                entry.OnTickHandler();
                // May be the same entry again if it is still the soonest; null only when the queue
                // is empty.
                MultiTimerDelegateEntry nextEntry = _delegateQueue.Peek();
                if (nextEntry != null)
                {
                    TimeSpan nextEntryIn = entry.NextTick.Subtract(DateTime.Now);
                    LogFactory.RaiseLogEvent(
                        "Multi timer tick", "After Delegate On-Tick",
                        string.Format("Next entry in {0}: {1}", nextEntryIn, Convert.ToString(nextEntry.OnTickHandler.Target)), LogLevel.Minor);
                }
                else
                {
                    LogFactory.RaiseLogEvent(
                        "Multi timer tick", "After Delegate On-Tick",
                        "No next entry", LogLevel.Minor);
                }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Cleared before Enable, which would otherwise leave the timer disabled.
                _inTick = false;
                Enable();
            }
        }

        
        /// <summary>
        /// Registering a delegate that is already present (delegate equality: same target and
        /// method) replaces its entry, so each handler has at most one entry and its old id stops
        /// working.
        /// </summary>
        public override int Register(OnTickHandler OnTick, TimeSpan interval)
        {
            try
            {
                Disable();

                // Breaking right after Remove matters: continuing a foreach over the modified list
                // would throw InvalidOperationException.
                foreach (MultiTimerDelegateEntry dlg in _delegateQueue)
                {
                    if (dlg.OnTickHandler == OnTick)
                    {
                        _delegateQueue.Remove(dlg);
                        break;
                    }
                }

                // A new entry starts its LastTick now, so the first call comes one full interval
                // after registering.
                MultiTimerDelegateEntry newEntry
                 = new MultiTimerDelegateEntry(OnTick, interval);
               _delegateQueue.Push(newEntry);
                // Provisional value; Enable below replaces it with the head's remaining time.
                _timerForm.Timer.Interval = (int)_delegateQueue.Peek().Interval.TotalMilliseconds;
                LogFactory.RaiseLogEvent("Multi timer tick", "Register",
                    string.Format("{0} in {1}: {2}", newEntry.ID, interval, Convert.ToString(OnTick.Target)), LogLevel.Minor);
               Enable();
               return newEntry.ID;
            }
            catch (Exception)
            {
            }
            return -1;
        }

        /// <summary>
        /// An unknown id changes nothing apart from the log entry and re-arming; after disposal the
        /// call does nothing.
        /// </summary>
        public override void Unregister(int id)
        {
            try
            {
                if (!_disposed)
                {
                    Disable();
                    foreach (MultiTimerDelegateEntry dlg in _delegateQueue)
                    {
                        if (dlg.ID == id)
                        {
                            _delegateQueue.Remove(dlg);
                            break;
                        }
                    }
                    LogFactory.RaiseLogEvent("Multi timer tick", "UnregRegister", id.ToString(), LogLevel.Minor);
                    Enable();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Disable()
        {
            try
            {
                // After CleanUp _timerForm is null, so the flag is checked first.
                if (!_disposed)
                {
                    _timerForm.Timer.Enabled = false;
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Arms the timer for the time left until the head's NextTick; with an empty queue the
        /// timer keeps its current state, which after Disable is off.
        /// </summary>
        private void Enable()
        {
            try
            {
                MultiTimerDelegateEntry nextEntry = _delegateQueue.Peek();
                if (nextEntry != null)
                {
                    TimeSpan interval = nextEntry.NextTick.Subtract(DateTime.Now);

                    // Overdue heads are clamped to 1 ms so they fire at the next opportunity: due
                    // 40 ms ago gives -40, so Interval becomes 1. The int cast truncates, so 2.7
                    // ms becomes 2.
                    if ((int)interval.TotalMilliseconds <= 0)
                    {
                        _timerForm.Timer.Interval = 1;
                    }
                    else
                    {
                        _timerForm.Timer.Interval = (int)interval.TotalMilliseconds;
                    }

                    _timerForm.Timer.Enabled = !_inTick;
                }
            }
            catch(Exception)
            {
            }
        }
    }



    /*
     * 
     * Generic Timer Class
     * 
     */
    public abstract class GenericTimer
    {
        // Members
        public OnTickHandler OnTick;

        public abstract bool Enabled
        {
            get;
            set;
        }

        public abstract double Interval
        {
            get;
            set;
        }
    }

    /****************************************
     * 
     * FormsBasedTimer Class
     *  Wrapper for the Windows.Forms.Timer class
     *  
     ***************************************/
    public class FormsBasedTimer : GenericTimer, IDisposable
    {
        /// <summary>
        /// Created lazily: stays null until Enabled is first set to true or the constructor is
        /// asked to start, and is cleared again by Dispose.
        /// </summary>
        private TimerForm _timerForm;  // create a TimerForm
        /// <summary>
        /// Interval in milliseconds as given; remembered so a timer created later starts with it.
        /// </summary>
        private double _interval;

        /*
         * Class Constructor
         */
        public FormsBasedTimer()
            : this(10000, false)
        {
        }

        public FormsBasedTimer(double interval)
            : this(interval, false)
        {
        }

        public FormsBasedTimer(double interval, bool enabled)
        {
            _interval = interval;
            if (enabled)
            {
                Initialize(interval, enabled);
            }
        }

        /*
         * Initialize
         * Initializes Windows.Forms.Timer class
         * 
         * Arguments
         *  1. double interval - length of timer (in miliseconds)
         *  2. bool enabled - Enabled setting of timer (true/false)
         */
        void Initialize(double interval, bool enabled)
        {
            // Interval is cast to int, truncating fractions: 1500.9 becomes 1500.
            _timerForm = new TimerForm();
            _timerForm.Timer.Interval = (int)interval;
            _timerForm.Timer.Enabled = enabled;
            _timerForm.Timer.Tick += new EventHandler(Timer_Tick);
        }


        /**********
         * Events
         ***********/
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            // Exceptions from OnTick are discarded so they do not escape into the message loop
            // that raised Tick.
            try
            {
                if (OnTick != null)
                    OnTick();
            }
            catch (Exception)
            {
            }
        }

        /**********
         * Properties
         **********/

        public override double Interval
        {
            // Before the timer exists the stored double is returned, afterwards the timer's int:
            // setting 250.5 reads back 250.5 until initialization and 250 after it.
            get { return (_timerForm != null) ?
                        _timerForm.Timer.Interval : _interval; }
            set
            {
                if (_timerForm != null)
                {
                    _timerForm.Timer.Interval = (int)value;
                }
                _interval = value;
            }
        }

        // If Timer == Null - return False
        // Else - return Timer.Enabled
        public override bool Enabled
        {
            get { return (_timerForm == null) ? false : _timerForm.Timer.Enabled; }
            set
            {
                // The first true builds and starts the timer from _interval; false before that is
                // ignored.
                if (value == true && _timerForm == null)
                {
                    Initialize(_interval, true);
                    return;
                }

                // safety check - if timer is not null
                if (_timerForm != null)
                {
                    _timerForm.Timer.Enabled = value;
                }
            }
        }

        /*
         * Dispose
         * 
         * Clean up the Windows.Forms.Timer class for disposal
         */
        public void Dispose()
        {
            // Setting Enabled to true after this builds a new TimerForm, since _timerForm is null
            // again.
            if (_timerForm != null)
            {
                _timerForm.Timer.Enabled = false;
                _timerForm.Timer.Dispose();
                _timerForm = null;
            }
        }
    }

    // Unlike FormsBasedTimer, FormsBasedTimer2 doesn't use a TimerForm; it wraps a Windows.Forms.Timer directly.
    public class FormsBasedTimer2 : GenericTimer, IDisposable
    {
        private double _interval;
        /// <summary>
        /// Same lazy life cycle as FormsBasedTimer's _timerForm: null until first enabled and again
        /// after Dispose.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        
        /*
         * Class Constructor
         */
        public FormsBasedTimer2()
            : this(10000, false)
        {
        }

        public FormsBasedTimer2(double interval)
            : this(interval, false)
        {
        }

        public FormsBasedTimer2(double interval, bool enabled)
        {
            _interval = interval;
            if (enabled)
            {
                Initialize(interval, enabled);
            }
        }

        /*
         * Initialize
         * Initializes Windows.Forms.Timer class
         * 
         * Arguments
         *  1. double interval - length of timer (in miliseconds)
         *  2. bool enabled - Enabled setting of timer (true/false)
         */
        void Initialize(double interval, bool enabled)
        {
            // A Windows Forms timer raises Tick through the creating thread's message loop, so
            // that thread must pump messages for OnTick to run.
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = (int) interval;
            _timer.Enabled = enabled;
            _timer.Tick += new EventHandler(Timer_Tick);
        }


        /**********
         * Events
         ***********/
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (OnTick != null)
                    OnTick();
            }
            catch (Exception)
            {
            }
        }

        /**********
         * Properties
         **********/

        public override double Interval
        {
            get
            {
                return (_timer != null) ?
                            _timer.Interval : _interval;
            }
            set
            {
                if (_timer != null)
                {
                    _timer.Interval = (int) value;
                }
                _interval = value;
            }
        }

        // If Timer == Null - return False
        // Else - return Timer.Enabled
        public override bool Enabled
        {
            get { return (_timer == null) ? false : _timer.Enabled; }
            set
            {
                if (value == true && _timer == null)
                {
                    Initialize(_interval, true);
                    return;
                }

                // safety check - if timer is not null
                if (_timer != null)
                {
                    _timer.Enabled = value;
                }
            }
        }

        /*
         * Dispose
         * 
         * Clean up the Windows.Forms.Timer class for disposal
         */
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
                _timer = null;
            }
        }
    }

    public class FormTimerThreading
    {
        /// <summary>
        /// Waits for delay while calling Application.DoEvents about every 10 ms, so timers and
        /// other window messages on the calling thread keep being processed. The loop runs while
        /// the delay is at least the elapsed time, so a zero delay still does one pass and a
        /// negative one returns at once; elapsed time comes from DateTime.Now, so clock changes
        /// shorten or stretch the wait.
        /// </summary>
        public static void Delay(TimeSpan delay)
        {
            DateTime start = DateTime.Now;
            while (delay.CompareTo(DateTime.Now.Subtract(start)) >= 0)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
