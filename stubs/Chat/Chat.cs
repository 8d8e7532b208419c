// Stand-in for the chat networks' client library (LanriNia.Communicator.ChatPlugin.AOL): no server is reached, so no message or presence ever arrives.
namespace LanriNia.Communicator.ChatPlugin.AOL
{
    /// <summary>
    /// One instant message of a chat network; the chat plug-in only hands it on in its events.
    /// </summary>
    public class IM
    {
    }

    /// <summary>
    /// One presence notice of a chat network; the chat plug-in only hands it on in its events.
    /// </summary>
    public class Presence
    {
    }
}
