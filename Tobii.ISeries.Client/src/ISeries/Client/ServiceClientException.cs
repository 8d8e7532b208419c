/*
 * Defines an exception type with the usual Exception constructors: none, a message, a message with
 * an inner exception, and serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Tobii.ISeries.Client
{
    [Serializable]
    public class ServiceClientException : Exception
    {
        public ServiceClientException()
        {
        }

        public ServiceClientException(string message)
            : base(message)
        {
        }
        
        public ServiceClientException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data; this works together with the Serializable
        /// attribute.
        /// </summary>
        protected ServiceClientException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
