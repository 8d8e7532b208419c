/*
 * Names three playback requests: play, pause, or toggle between the two.
 */
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public enum PlayPauseType
    {
        play,
        pause,
        toggle
    }
}
