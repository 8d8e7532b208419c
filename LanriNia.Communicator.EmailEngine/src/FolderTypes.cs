namespace LanriNia.Communicator.EmailEngine
{
    /// <summary>
    /// The mail folders; a stored message's Type is its folder. FT_NEW is a message being written.
    /// </summary>
    public enum FOLDER_TYPES
    {
        FT_NEW,
        FT_INBOX,
        FT_OUTBOX,
        FT_SENT,
        FT_DELETED,
        FT_DRAFTS,
        FT_HIDDEN
    }
}
