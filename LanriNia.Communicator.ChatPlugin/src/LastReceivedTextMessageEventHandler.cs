/*
 * Handler receives only the message text, with no sender and no EventArgs.
 */
namespace LanriNia.Communicator.ChatPlugin
{
    public delegate void LastReceivedTextMessageEventHandler(string message);
}
