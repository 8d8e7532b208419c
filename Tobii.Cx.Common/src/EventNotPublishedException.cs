using System;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// The exception that thrown by the <see cref="EventPool{TEventTag}"/> when subscribing to an unpublished event.
    /// </summary>
    public class EventNotPublishedException : ApplicationException
    {
        /// <summary>
        /// Default constructor for EventNotPublishedException.
        /// </summary>
        public EventNotPublishedException()
        {
        }

        /// <summary>
        /// Constructor with message for EventNotPublishedException.
        /// </summary>
        /// <param name="message">Message.</param>
        public EventNotPublishedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor with message and inner exception for EventNotPublishedException.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public EventNotPublishedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
