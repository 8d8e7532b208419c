/*
 * Callback signature naming the single FolderType whose contents changed.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void MessageFolderChangedHandler(FolderType folder);
}
