using System;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// Thrown when a mail store file can't be created or renamed.
    /// </summary>
    public class MailstoreOperationException : Exception
    {
        public MailstoreOperationException(string message) : base(message)
        {
        }
    }
}
