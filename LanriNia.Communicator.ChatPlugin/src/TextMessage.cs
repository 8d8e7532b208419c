namespace LanriNia.Communicator.ChatPlugin
{
    /// <summary>
    /// One text message of a conversation; on a run-view page it is shown split into MessageParts.
    /// </summary>
    public class TextMessage
    {
    }
}
