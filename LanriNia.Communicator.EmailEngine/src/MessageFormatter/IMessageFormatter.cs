/*
 * Declares the contract for reducing a message body to plain text.
 */
namespace LanriNia.Communicator.EmailEngine.MessageFormatter
{
    using mshtml;
    using Utilities;

    interface IMessageFormatter
    {
        string GetPlainText(string messageBody);
    }
}
