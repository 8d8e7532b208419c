/*
 * A COM-visible switch to read audio loopback and turn it on or off.
 */
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    [ComVisible(true)]
    public interface IAudioLoopback
    {
        bool Active { get; set; }
    }
}
