/*
 * Names the three ways to change slideshow speed: exact, slower, faster.
 */
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public enum ChangeSlideshowSpeedType
    {
        exact,
        slower,
        faster
    }
}
