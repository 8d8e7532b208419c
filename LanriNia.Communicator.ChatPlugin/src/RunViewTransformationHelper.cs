namespace LanriNia.Communicator.ChatPlugin
{
    /// <summary>
    /// Handed to the conversation getters of IChatDocument to fit a message onto a run-view button.
    /// </summary>
    public class RunViewTransformationHelper
    {
    }
}
