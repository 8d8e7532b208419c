/*
 * Provides a timer abstraction whose implementation runs a Windows Forms timer inside a hidden
 * TimerForm. The form is created only when the timer is first enabled, either by the constructor
 * with enabled true or by setting Enabled. Until then, Interval lives in a field and Enabled reads
 * false. Each tick calls OnTick with any exception swallowed, and Dispose stops and releases the
 * timer.
 */
using System;

namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    public abstract class GenericTimer
    {
        /// <summary>
        /// Public delegate field invoked with no arguments on each tick. When it is null, ticks do
        /// nothing.
        /// </summary>
        public OnTickHandler OnTick;
        public abstract bool Enabled { get; set; }
        public abstract double Interval { get; set; }
    }

    public class FormsBasedTimer : GenericTimer, IDisposable
    {
        private TimerForm _timerForm;
        private double _interval;

        /// <summary>
        /// Defaults to a 10000 ms interval, disabled.
        /// </summary>
        public FormsBasedTimer() : this(10000, false) { }

        public FormsBasedTimer(double interval) : this(interval, false) { }

        public FormsBasedTimer(double interval, bool enabled)
        {
            // Notes: Do Not Initialize Form here becase will attempt to initialize timer that
            // may not have a valid window handle yet

            // store the value till we intialize later...
            _interval = interval;

            // Initialize form now if the time is enabled...
            if (enabled)
                Initialize(interval, enabled);
        }

        private void Initialize(double interval, bool enabled)
        {
            _timerForm = new TimerForm();
            // The interval is truncated to whole milliseconds. A Forms Timer rejects zero or
            // negative values with ArgumentOutOfRangeException.
            _timerForm.Timer.Interval = (int)interval;
            _timerForm.Timer.Enabled = enabled;
            _timerForm.Timer.Tick += Timer_Tick;
        }

        private void Timer_Tick(object sender, EventArgs e)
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

        #region Properties

        public override double Interval
        {
            get
            {
                if (_timerForm != null)
                    return _timerForm.Timer.Interval;
                return _interval;
            }
            set
            {
                if (_timerForm != null)
                    _timerForm.Timer.Interval = (int)value;
                _interval = value;
            }
        }
        public override bool Enabled
        {
            get
            {
                if (_timerForm == null)
                    return false;

                return _timerForm.Timer.Enabled;
            }
            set
            {
                // Enabling before the form exists builds it with the stored interval and returns,
                // because Initialize already starts the timer. Disabling before that does nothing.
                if (value && _timerForm == null)
                {
                    // On first enabled, go ahead and finish initializing form...
                    Initialize(_interval, true);
                    return;
                }

                if (_timerForm != null)
                    _timerForm.Timer.Enabled = value;
            }
        }
        #endregion Properties

        #region Utilities

        public void Dispose()
        {
            if (_timerForm != null)
            {
                _timerForm.Timer.Enabled = false;
                _timerForm.Timer.Dispose();
                // Clearing the field means a later Enabled = true builds a fresh form and timer.
                _timerForm = null;
            }
        }
        #endregion Utilities
    }
}
