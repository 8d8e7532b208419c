/*
 * Lists why content changed: initial building, items added or items removed.
 */
namespace LanriNia.Communicator.PictureViewer
{
    public enum ChangeReason
    {
        building,
        itemsAdded,
        itemsRemoved
    }
}
