/*
 * Sits between speech output and the local speaker player. Every buffer goes on to the speaker
 * player, and while sending is enabled each buffer is also resampled to 8 kHz, mono, 16-bit and
 * raised through TtsBufferReceived. PlaySyncBuffers records the source format that later AddBuffer
 * calls convert from, so during a call it has to run before buffers arrive. SpeakersPlayer has to
 * be assigned before any IAudioBufferPlayer member is used, because each member calls it.
 */
using System;
using LanriNia.Communicator.Audio.PcmFormatConverter;
using LanriNia.Communicator.Audio.Recording;

namespace LanriNia.Communicator.Audio.CallAudio
{
    internal class OutgoingAudioHandler : IAudioBufferPlayer
    {
        // Producer and consumer for Text to Speech wav files
        private readonly IPcmFormatConverter _ttsBufferConverter; // resamples buffers to be sent to mic
        /// <summary>
        /// Fixed at 8000 Hz, one channel, 16 bits per sample.
        /// </summary>
        private readonly PcmFormatDescription _ttsTargetFormat;   // when done with resampling, what need to convert to is this format

        private IAudioBufferPlayer _speakersPlayer; // local playback
        /// <summary>
        /// Set only by PlaySyncBuffers; conversion in AddBuffer reads it.
        /// </summary>
        private PcmFormatDescription _ttsSourceFormat;
        /// <summary>
        /// Toggled only by StartSending and StopSending.
        /// </summary>
        private bool _isSending;

        internal OutgoingAudioHandler()
        {
            _ttsBufferConverter = new NAudioPcmFormatConverter();
            _ttsTargetFormat = new PcmFormatDescription
                {
                    Frequency = 8000,
                    Channels = 1,
                    BitsPerSample = PcmFormatConverterExtensions.ToPcmBitsPerSample(16)
                };
        }

        #region Events
        public event EventHandler<AudioBufferEventArgs> TtsBufferReceived = delegate { };
        public event EventHandler TtsStoppedPlaying = delegate { };

        internal IAudioBufferPlayer SpeakersPlayer
        {
            set { _speakersPlayer = value; }
        }
        #endregion

        #region IAudioBufferPlayer
        /// <summary>
        /// Local playback happens whether or not sending is enabled. Conversion and the event
        /// follow only while sending.
        /// </summary>
        void IAudioBufferPlayer.AddBuffer(byte[] buffer)
        {
            AssertIfSpeakerPlayerNotSet();
            _speakersPlayer.AddBuffer(buffer);
            if (_isSending)
            {
                _ttsBufferConverter.ConvertAudioBuffer(buffer, _ttsSourceFormat, _ttsTargetFormat);
                FireAudioBufferReceivedEvent();
            }
        }

        bool IAudioBufferPlayer.IsPlaying()
        {
            AssertIfSpeakerPlayerNotSet();
            return _speakersPlayer.IsPlaying();
        }

        /// <summary>
        /// Pending converted data is discarded and TtsStoppedPlaying is raised even when sending is
        /// off.
        /// </summary>
        void IAudioBufferPlayer.StopPlayingAllPlayers()
        {
            AssertIfSpeakerPlayerNotSet();
            _speakersPlayer.StopPlayingAllPlayers();
            _ttsBufferConverter.ClearTargetBuffer();
            FireTtsStoppedPlaying();
        }

        /// <summary>
        /// Passes the format on for local playback and keeps the same values as the conversion
        /// source. The bit depth goes through ToPcmBitsPerSample.
        /// </summary>
        void IAudioBufferPlayer.PlaySyncBuffers(int frequency, short channels, short bitsPerSample)
        {
            AssertIfSpeakerPlayerNotSet();
            _speakersPlayer.PlaySyncBuffers(frequency, channels, bitsPerSample);
            _ttsSourceFormat = new PcmFormatDescription
                {
                    Frequency = frequency,
                    Channels = channels,
                    BitsPerSample = PcmFormatConverterExtensions.ToPcmBitsPerSample(bitsPerSample)
                };
        }
        #endregion

        internal void StartSending()
        {
            _isSending = true;
        }

        internal void StopSending()
        {
            // Pending converted audio is discarded first, so restarting later does not deliver
            // audio left over from before.
            _ttsBufferConverter.ClearTargetBuffer();
            _isSending = false;
        }
        
        #region Private Methods
        private void FireAudioBufferReceivedEvent()
        {
            // Takes TargetBufferLength bytes, the length the converter reports as available, so
            // each event carries the converted data gathered so far.
            var ttsBuffer = _ttsBufferConverter.DequeueTargetBuffer(_ttsBufferConverter.TargetBufferLength);
            TtsBufferReceived(this, new AudioBufferEventArgs(ttsBuffer, ttsBuffer.Length));
        }

        private void FireTtsStoppedPlaying()
        {
            TtsStoppedPlaying(this, EventArgs.Empty);
        }

        private void AssertIfSpeakerPlayerNotSet()
        {
        }
        #endregion
    }
}
