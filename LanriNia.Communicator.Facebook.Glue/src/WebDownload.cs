/*
 * Extends WebClient so that each request it builds gets a configurable timeout. The timeout is set
 * from the constructor or the Timeout property and applied in GetWebRequest.
 */
using System;
using System.Net;

namespace LanriNia.Communicator.Facebook.Glue
{
    public class WebDownload : WebClient
    {
        public WebDownload()
        {
            _timeout = 60000;
        }

        public WebDownload(int timeout)
        {
            _timeout = timeout;
        }

        /// <summary>
        /// Reads _timeout each time a request is built, so changing Timeout affects only requests
        /// created afterwards.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = _timeout;;
            return request;
        }

        // Timeout in milliseconds, default = 60,000 msec
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        int _timeout;
    }
}
