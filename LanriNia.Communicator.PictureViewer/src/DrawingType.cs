/*
 * Lists three ways a picture is drawn: thumbnail, big, or with transition.
 */
namespace LanriNia.Communicator.PictureViewer
{
    public enum DrawingType
    {
        AsThumbnail,
        AsBigPicture,
        WithTransition
    }
}
