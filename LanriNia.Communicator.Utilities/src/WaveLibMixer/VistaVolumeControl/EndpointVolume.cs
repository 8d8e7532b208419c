using System;
using NAudio.CoreAudioApi;

namespace LanriNia.Communicator.Utilities.WaveLibMixer.VistaVolumeControl
{
    /// <summary>
    /// The master volume and mute of the default playback device (Windows Vista and newer),
    /// through NAudio's Core Audio API. The constructor throws when there is no such device.
    /// </summary>
    public class EndpointVolume : IDisposable
    {
        private MMDeviceEnumerator _enumerator;
        private MMDevice _device;

        public EndpointVolume()
        {
            _enumerator = new MMDeviceEnumerator();
            _device = _enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
        }

        /// <summary>
        /// The volume from 0.0 to 1.0.
        /// </summary>
        public float MasterVolume
        {
            get { return _device.AudioEndpointVolume.MasterVolumeLevelScalar; }
            set { _device.AudioEndpointVolume.MasterVolumeLevelScalar = Math.Max(0f, Math.Min(1f, value)); }
        }

        public bool Mute
        {
            get { return _device.AudioEndpointVolume.Mute; }
            set { _device.AudioEndpointVolume.Mute = value; }
        }

        public void Dispose()
        {
            if (_device != null)
            {
                _device.Dispose();
                _device = null;
            }
            if (_enumerator != null)
            {
                _enumerator.Dispose();
                _enumerator = null;
            }
        }
    }
}
