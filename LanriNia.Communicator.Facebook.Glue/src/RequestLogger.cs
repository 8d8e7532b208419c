/*
 * Tracks how many requests are in flight. BeginRequest raises a shared counter and EndRequest
 * lowers it, each under one lock, so calls should come in pairs to keep the count balanced.
 */
namespace LanriNia.Communicator.Facebook.Glue
{
    internal class RequestLogger
    {
        public RequestLogger()
        {
            _activeRequests = 0;
        }

        internal void BeginRequest(string type)
        {
            lock (_activeRequestLock)
            {
                _activeRequests++;
            }
        }

        internal void EndRequest()
        {
            lock (_activeRequestLock)
            {
                _activeRequests--;
            }
        }

        int     _activeRequests;
        readonly object _activeRequestLock = new object();
    }
}
