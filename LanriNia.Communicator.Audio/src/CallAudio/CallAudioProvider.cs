/*
 * Exposes call-time audio state. Setting IsCallInProgress switches the owned OutgoingAudioHandler
 * between sending and not sending converted TTS audio, and the handler's buffer and stop events
 * are re-raised with this provider as sender. When the output device list changes during a call,
 * sending is stopped and restarted.
 */
using LanriNia.Communicator.Audio.Recording;

namespace LanriNia.Communicator.Audio.CallAudio
{
    using System;

    internal class CallAudioProvider : ICallAudio
    {
        private readonly OutputDeviceHandler _outputDeviceHandler;
        private readonly OutgoingAudioHandler _outgoingAudioHandler;

        private bool _hasStarted;

        internal CallAudioProvider(OutputDeviceHandler outputDeviceHandler)
        {
            _outputDeviceHandler = outputDeviceHandler;
            _outputDeviceHandler.OutputListChanged += OnOutputListChangedHandler;

            _outgoingAudioHandler = new OutgoingAudioHandler();

            _outgoingAudioHandler.TtsBufferReceived += OutgoingAudioHandlerOnTtsBufferReceived;
            _outgoingAudioHandler.TtsStoppedPlaying += OutgoingAudioHandlerOnTtsStoppedPlaying;

            _hasStarted = false;
        }

        #region ICallAudio
        /// <summary>
        /// Initialised with empty delegates so that raising these events needs no null check.
        /// </summary>
        public event EventHandler<AudioBufferEventArgs> TtsBufferReceived = delegate { };
        public event EventHandler TtsStoppedPlaying = delegate { };

        public OutgoingAudioHandler OutgoingAudioHandler
        {
            get { return _outgoingAudioHandler; }
        }

        public bool IsCallInProgress
        {
            get { return _hasStarted; }
            // Every assignment calls StartSending or StopSending, even when the value is
            // unchanged. StopSending also discards converted audio that has not yet been
            // delivered.
            set
            {
                _hasStarted = value;
                if (_hasStarted)
                {
                    _outgoingAudioHandler.StartSending();
                }
                else
                {
                    _outgoingAudioHandler.StopSending();
                }
            }
        }
        #endregion

        #region Event Handlers
        private void OutgoingAudioHandlerOnTtsBufferReceived(object sender, AudioBufferEventArgs e)
        {
            // Re-raised with this provider as sender rather than the handler.
            TtsBufferReceived(this, e);
        }

        private void OutgoingAudioHandlerOnTtsStoppedPlaying(object sender, EventArgs eventArgs)
        {
            TtsStoppedPlaying(this, eventArgs);
        }

        /// <summary>
        /// Does nothing between calls. During a call, stopping and then starting again discards
        /// pending converted audio and resumes sending.
        /// </summary>
        private void OnOutputListChangedHandler()
        {
            if (_hasStarted)
            {
                // must reinit sender as it uses the index to determine what to do
                _outgoingAudioHandler.StopSending();
                _outgoingAudioHandler.StartSending();
            }
        }
        #endregion
    }
}
