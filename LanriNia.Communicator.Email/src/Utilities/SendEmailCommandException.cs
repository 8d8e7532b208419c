/*
 * Exception for send-email command failures, carrying only a message to its DisplayDesignException
 * base.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.Utilities
{
    public class SendEmailCommandException : DisplayDesignException
    {
        public SendEmailCommandException(string message) : base(message)
        {
        }
    }
}
