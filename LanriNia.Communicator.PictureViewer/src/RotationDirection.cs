/*
 * Names the two rotation directions a picture can take: left and right.
 */
namespace LanriNia.Communicator.PictureViewer
{
    public enum RotationDirection
    {
        left,
        right
    }
}
