/*
 * Tells handlers which sound type changed its output device, with the new device id and device
 * details as public fields.
 */
using System;
using NAudio.Wave;

namespace LanriNia.Communicator.Audio
{
    public class SelectedOutputDeviceChangedEventArgs : EventArgs
    {
        public SelectedOutputDeviceChangedEventArgs(SoundType type, string deviceId, OutputDevice device)
        {
            ChangedSoundType = type;
            SelectedDeviceId = deviceId;
            SelectedDevice = device;
        }

        public SoundType ChangedSoundType;
        public string SelectedDeviceId;
        public OutputDevice SelectedDevice;
    }
}
