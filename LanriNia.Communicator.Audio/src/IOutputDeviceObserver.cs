/*
 * COM-visible callback contract reporting when an audio jack connects or disconnects.
 */
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Audio
{
    [ComVisible(true)]
    public interface IOutputDeviceObserver
    {
        void OnAudioJackConnectedChanged(bool connected);
    }
}
