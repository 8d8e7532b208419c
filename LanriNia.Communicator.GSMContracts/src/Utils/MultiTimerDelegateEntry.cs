/*
 * Schedule record for one callback registered with the multi-timer; NextTick is recomputed from
 * LastTick plus Interval on every read.
 */
using System;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    class MultiTimerDelegateEntry
    {
        private OnTickHandler _onTickHandler;
        private int _id;
        private TimeSpan _interval;
        private DateTime _lastTick;

        internal MultiTimerDelegateEntry(OnTickHandler onTickHandler, TimeSpan interval)
        {
            _onTickHandler = onTickHandler;
            _interval = interval;
            _lastTick = DateTime.Now;
            _id = NewID();
        }

        private static int id = 0;
        /// <summary>
        /// Shared counter: the first id is 1, and once it reaches int.MaxValue - 2 the next call
        /// wraps to 0, so ids run from 0 to int.MaxValue - 2.
        /// </summary>
        private static int NewID()
        {
            id++;
            return (id = id % (int.MaxValue - 1));
        }

        public TimeSpan Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        public DateTime LastTick
        {
            get { return _lastTick; }
            set { _lastTick = value; }
        }

        public int ID
        {
            get { return _id; }
        }

        public OnTickHandler OnTickHandler
        {
            get { return _onTickHandler; }
        }

        /// <summary>
        /// Queue position is fixed at Push, so LastTick or Interval must change only while the
        /// entry is out of the queue, as Timer_Tick does.
        /// </summary>
        public DateTime NextTick
        {
            get { return _lastTick.Add(_interval); }
        }
    }
}
