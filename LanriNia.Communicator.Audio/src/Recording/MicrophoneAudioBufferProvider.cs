/*
 * Records from the first DirectSound device through a custom DSP callback and raises
 * AudioBufferReceived with the captured bytes about every 20 ms. The callback copies each native
 * block and queues it into an AudioBufferCache on a chain of tasks. A timer tick drains the whole
 * cache into one event on a second chain. StartRecording clears the cache and starts the timer;
 * StopRecording stops the timer and clears the cache again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AudioSoundRecorder;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Audio.Recording
{
    internal class MicrophoneAudioBufferProvider : IMicrophoneAudioBuffer
    {
        /// <summary>
        /// Timer period in milliseconds.
        /// </summary>
        private const short SendAudioInterval = 20;

        private readonly AudioSoundRecorderUserControl _audioSoundRecorderUserControl;
        private readonly AudioSoundRecorder.AudioSoundRecorder _audioSoundRecorder;

        private readonly int _internalDspId;
        /// <summary>
        /// Keeping the delegate in a field keeps it reachable for as long as the provider exists,
        /// so the recorder can keep calling it.
        /// </summary>
        private readonly DSPCallbackFunction _addrCallback;

        private readonly AudioBufferCache _audioBufferCache;
        private readonly Timer _sendAudioBufferTimer;
        /// <summary>
        /// Each add and each send runs after the one before it, so the blocks keep the recorder's
        /// order in the cache and in AudioBufferReceived.
        /// </summary>
        private Task _addAudioBuffersTask = Task.FromResult(0);
        private Task _sendAudioBuffersTask = Task.FromResult(0);

        /// <summary>
        /// Static, so ticks from all instances exclude one another.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// The empty handler lets the event be raised without a null check.
        /// </summary>
        public event EventHandler<AudioBufferEventArgs> AudioBufferReceived = (s, e) => { };

        internal MicrophoneAudioBufferProvider()
        {
            _audioSoundRecorderUserControl = new AudioSoundRecorderUserControl();
            _audioSoundRecorder = _audioSoundRecorderUserControl.AudioSoundRecorder;
            _audioSoundRecorder.InitRecorder();
            _internalDspId = _audioSoundRecorder.CustomDSP.InternalLoad();
            _addrCallback = Callback;
            _audioSoundRecorder.CustomDSP.InternalSetFunction(_internalDspId, _addrCallback);
            _audioSoundRecorder.CustomDSP.Enable(_internalDspId, true, 0, 0);
            _audioBufferCache = new AudioBufferCache();
            _sendAudioBufferTimer = new System.Threading.Timer(SendAudioBufferTimerTick, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Sets the recorder to mono 16-bit PCM WAV resampled to 8000 Hz, then starts the timer
        /// with no delay.
        /// </summary>
        public void StartRecording()
        {
            _audioSoundRecorder.EncodeFormats.ForRecording = enumEncodingFormats.Wav;
            _audioSoundRecorder.EncodeFormats.ResampleMode = enumResampleModes.CustomFrequency;
            _audioSoundRecorder.EncodeFormats.WAV.EncodeMode = enumWavEncodeModes.Pcm16bit;
            _audioSoundRecorder.EncodeFormats.ResampleCustomFrequency = 8000;
            _audioSoundRecorder.EncodeFormats.ResampleCustomChannels = 1;
            _audioSoundRecorder.SetRecordingMode(enumRecordingModes.Voice);
            _audioSoundRecorder.StartFromDirectSoundDevice(0, -1, "");

            _audioBufferCache.Clear();
            _sendAudioBufferTimer.Change(0, SendAudioInterval);
        }

        public void StopRecording()
        {
            // The timer is stopped before the cache is cleared, so no new tick starts while it is
            // being emptied.
            _sendAudioBufferTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _audioBufferCache.Clear();
            _audioSoundRecorder.RecorderStop();
            _audioSoundRecorder.RecordedSound.FreeMemory();
        }

        /// <summary>
        /// The native memory is copied before returning, so the queued task works on its own
        /// managed array. The length is used as a byte count.
        /// </summary>
        private void Callback(IntPtr bufferSamples, int bufferSamplesLength, int nUserData)
        {
            var size = bufferSamplesLength;
            var bytes = new byte[size];
            Marshal.Copy(bufferSamples, bytes, 0, size);
            AddAudioBuffersAsync(bytes);
        }

        private void SendAudioBufferTimerTick(object sender)
        {
            // TryEnter skips a tick while the previous one still holds the lock, instead of
            // letting ticks pile up.
            if (Monitor.TryEnter(locker))
            {
                try
                {
                    SendEnqueuedBuffers();
                }
                finally
                {
                    Monitor.Exit(locker);
                }
            }
        }

        private void SendEnqueuedBuffers()
        {
            if (_audioBufferCache.Length > 0)
            {
                SendAudioBuffersAsync();
            }
        }

        private void AddAudioBuffersAsync(byte[] buffer)
        {
            // Each add is chained onto the previous one, so blocks enter the cache in callback
            // order.
            _addAudioBuffersTask = _addAudioBuffersTask.ContinueWith(task =>
            {
                _audioBufferCache.AddBuffer(buffer);
            });
        }

        private void SendAudioBuffersAsync()
        {
            _sendAudioBuffersTask = _sendAudioBuffersTask.ContinueWith(task =>
            {
                // Takes everything cached at that moment. An empty cache yields a zero-length
                // event.
                var bytes = _audioBufferCache.DequeueBytes(_audioBufferCache.Length);
                AudioBufferReceived(this, new AudioBufferEventArgs(bytes, bytes.Length));
            });
        }
    }
}
