/*
 * COM-visible audio jack state: whether a plug is inserted, whether detection is on, and an event
 * raised when the connected state changes.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    [ComVisible(true)]
    public interface IAudioJack
    {
        event EventHandler<AudioJackConnectedChangedEventArgs> AudioJackConnectedChanged;

        bool AudioJackInserted { get; }

        bool AudioJackDetectEnabled { get; set; }
    }
}
