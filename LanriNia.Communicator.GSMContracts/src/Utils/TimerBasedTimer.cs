using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    /// <summary>
    /// Elapsed events are marshalled through a synchronizing object shared by every timer created
    /// with the same key.
    /// </summary>
    class TimerBasedTimer : GenericTimer, IDisposable
    {
        // Built-in timer
        private System.Timers.Timer _timer;
        // Flag for the disposal of the timer
        private bool _disposed = false;
        // Use this dictionary to keep track of synchronizing objects, so you can invoke events in the context of different threads, if needed
        private static Dictionary<string, ISynchronizeInvoke> _synchronizingObjects = new Dictionary<string, ISynchronizeInvoke>();

        #region Constructors, destructors and factories

        // Default constructor - interval for this type of timer should be always explicitly determined. If not, constructor wil set it on the interval of 10 seconds.
        public TimerBasedTimer(string synchronizationKey)
            : this(10000, false, synchronizationKey)
        {
            // Just call another constructor with default enabled property value
        }

        // Constructor for determining only the interval property
        public TimerBasedTimer(double interval, string synchronizationKey)
            : this(interval, false, synchronizationKey)
        {
            // Just call another constructor with default enabled property value
        }

        // Constructor for determining interval and enabled properties
        public TimerBasedTimer(double interval, bool enabled, string synchronizationKey)
        {
            // Interval is in milliseconds; the one-argument constructor passes 10000, which is 10
            // seconds.
            _timer = new System.Timers.Timer(interval);
            _timer.Enabled = enabled;
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);

            // If the key for synchronization exists in a dictionary...
            if (_synchronizingObjects.ContainsKey(synchronizationKey))
            {
                //... use it to synchronize _timer.Elapsed events with an another thread context...
                _timer.SynchronizingObject = _synchronizingObjects[synchronizationKey];
            }
            else
            {
                // ... else generate it and use it to synchronize _timer.Elapsed events with an another thread context.
                _timer.SynchronizingObject = new Synchronizer();
                // The static dictionary has no lock, so creating timers with a new key from two
                // threads at once can race.
                _synchronizingObjects.Add(synchronizationKey, _timer.SynchronizingObject);
            }
        }

        // Destructor
        ~TimerBasedTimer()
        {
            // Dispose does not suppress finalization, so this can run after an explicit Dispose;
            // the null check keeps that harmless.
            Dispose();
        }

        #endregion

        #region Private methods

        // Delegate for Elapsed event
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Invoke OnTick event
                if (OnTick != null && !_disposed)
                {
                    // Handler exceptions are swallowed so the timer keeps ticking.
                    OnTick();
                }
            }
            catch (Exception)
            {
                // Does not matter...
            }
        }

        #endregion


        #region GenericTimer overrides & implementations

        // Implementation for Interval property, inherited from GenericTimer
        public override double Interval
        {
            get
            {
                // Throws once the instance is disposed, because _timer is then null.
                return _timer.Interval;
            }
            set
            {
                _timer.Interval = value;
            }
        }

        // Implementation for Enabled property, inherited from GenericTimer
        public override bool Enabled
        {
            get
            {
                return _timer.Enabled;
            }
            set
            {
                _timer.Enabled = value;
            }
        }

        // Implementation for IDisposable
        public void Dispose()
        {
            // Set first so an Elapsed already queued on the synchronizer does not call OnTick.
            _disposed = true;
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
                _timer = null;
            }
        }

        #endregion
    }
}
