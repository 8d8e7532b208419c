/*
 * Times a request between BeginRequest and EndRequest. It then passes the caller type, a UTC
 * timestamp taken at the end and the elapsed milliseconds to FacebookSettings.
 */
using System;
using System.Diagnostics;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal class RequestLogger
    {
        private Stopwatch _timer;
        private string _callerType;

        internal void BeginRequest(string callerType)
        {
            _callerType = callerType;
            _timer = Stopwatch.StartNew();
        }

        /// <summary>
        /// Must follow BeginRequest, because _timer is null until then.
        /// </summary>
        internal void EndRequest()
        {
            _timer.Stop();
            FacebookSettings.RadiusRequest radiusRequest = new FacebookSettings.RadiusRequest(_callerType, "N/A", DateTime.UtcNow.ToString("s"), _timer.ElapsedMilliseconds);

            FacebookSettings.Instance.LogRequestAsync(radiusRequest);
        }
    }
}
