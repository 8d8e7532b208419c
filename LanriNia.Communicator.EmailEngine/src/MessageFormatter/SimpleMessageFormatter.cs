/*
 * Formatter that returns the message body unchanged, with no HTML handling.
 */
namespace LanriNia.Communicator.EmailEngine.MessageFormatter
{
    public class SimpleMessageFormatter : IMessageFormatter
    {
        public string GetPlainText(string messageBody)
        {
            return messageBody;
        }
    }
}
