/*
 * Message folders that IMessageStore and IGSMApplication.Delete use to address messages.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum FolderType
    {
        Inbox,
        Outbox,
        Sent,
        Drafts,
        Deleted,
        Sync,
        DeletedCompletely
    }
}
