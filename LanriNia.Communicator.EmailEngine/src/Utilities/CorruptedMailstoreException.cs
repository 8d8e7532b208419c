using System;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// An entity representing exception that is thrown whenever a mail store may be corrupted
    /// </summary>
    public class CorruptedMailstoreException : Exception
    {
        /// <summary>
        /// Instantiates a CorruptedMailstoreException
        /// </summary>
        public CorruptedMailstoreException()
        {
        }

        /// <summary>
        /// Instantiates a CorruptedMailstoreException
        /// </summary>
        /// <param name="message">An exception message</param>
        public CorruptedMailstoreException(string message) : base(message)
        {
        }
    }
}
