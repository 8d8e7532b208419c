/*
 * Event data for an audio jack change; only this assembly can set IsConnected.
 */
using System;

namespace LanriNia.Communicator.DeviceAccess
{
    public class AudioJackConnectedChangedEventArgs:EventArgs
    {
        public bool IsConnected
        {
            get; 
            internal set;
        }
    }
}
