/*
 * Lists the kinds of picture and album change, plus a loaded state.
 */
namespace LanriNia.Communicator.PictureViewer
{
    public enum AlbumChangeType
    {
        pictureRemove,
        pictureAdd,
        pictureChange,
        albumRemove,
        albumAdd,
        albumChange,
        loaded
    }
}
