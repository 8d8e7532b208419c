/*
 * Keeps a value with its fetch time and a stale period, and tracks whether a refresh is in flight.
 * Callers ask ShouldStartFetch, call FetchStarted, then call Set on success or FetchFailed on
 * error. MakeOld forces the next check to ask for a refresh.
 */
using System;

namespace LanriNia.Communicator.Facebook.Engine
{
    [Serializable]
    internal class CachedObject<T>
    {
        /// <summary>
        /// Not serialized, so after deserialization it is default(DateTime), which equals MinValue
        /// and means no fetch is in flight.
        /// </summary>
        [NonSerialized] private DateTime _fetchStarted = DateTime.MinValue;
        private readonly TimeSpan _staleTime;
        private DateTime _timestamp;
        private T _object;

        public CachedObject(T obj, DateTime timeStamp, int staleTime)
        {
            _timestamp = timeStamp;
            try
            {
                _staleTime = TimeSpan.FromSeconds(staleTime);
            }
            catch
            {
                _staleTime = TimeSpan.FromSeconds(0);
            }
            _fetchStarted = DateTime.MinValue;
            _object = obj;
        }

        private static TimeSpan Timeout
        {
            get { return TimeSpan.FromSeconds(Properties.Settings.Default.staleTimeConnection); }
        }

        public T Get()
        {
            return _object;
        }

        public void Set(T obj)
        {
            _timestamp = DateTime.Now;
            _fetchStarted = DateTime.MinValue;
            _object = obj;
        }

        public bool ShouldStartFetch()
        {
            if (!CanStartFetch())
            {
                return false;
            }

            // Example: with a 60 second stale time, a value set 90 seconds ago is due for a
            // refresh; one set 30 seconds ago is not.
            if (DateTime.Now - _timestamp < _staleTime)
            {
                return false;
            }

            return true;
        }

        public bool CanStartFetch()
        {
            // After FetchStarted, new fetches are refused for staleTimeConnection seconds. With
            // MinValue the sum lies far in the past, so fetching is allowed.
            if (DateTime.Now < _fetchStarted + Timeout)
            {
                return false;
            }

            return true;
        }

        public void FetchStarted()
        {
            _fetchStarted = DateTime.Now;
        }

        public void FetchFailed()
        {
            _fetchStarted = DateTime.MinValue;
        }

        public void MakeOld()
        {
            _timestamp = DateTime.MinValue;
            _fetchStarted = DateTime.MinValue;
        }
    }
}
