/*
 * Ways to start a new message, numbered 1 to 4; no member is 0.
 */
namespace LanriNia.Communicator.GSMPlugin
{
    internal enum CreateNewMessageOption
    {
        CreateNewMessageAsBlank = 1,
        CreateNewMessageAsForward,
        CreateNewMessageAsReply,
        CreateNewMessageAsEdit
    }
}
