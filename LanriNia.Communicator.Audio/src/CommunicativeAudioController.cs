/*
 * Plays the communicative, non-cue audio with two players, and makes speech reach the other party
 * during a phone call. The IsOnThePhone setter passes the call state to every interface and to the
 * wrapper. While on the phone, in run view, on CSeries or ISeries devices, CallSpeak sends speech
 * to a phone player instead of the local one. On CSeries that player is the AudioDjWrapper; on
 * ISeries it is the call provider's OutgoingAudioHandler. File requests and stop requests always
 * cut off current playback, including any sentence queue.
 */
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.CallAudio;
using LanriNia.Communicator.Audio.TTS;
using LanriNia.Communicator.DeviceAccess;

namespace LanriNia.Communicator.Audio
{
    internal class CommunicativeAudioController : BaseAudioController
    {
        private readonly CallAudioProvider _callAudioProvider;
        private IAudioBufferPlayer _phonePlayer;

        internal CommunicativeAudioController(TtsHandler ttsHandler, CallAudioProvider callAudioProvider,
                                              AudioState audioState, OutputDeviceHandler outputDeviceHandler)
            : base(ttsHandler, audioState, outputDeviceHandler, 2, false)
        {
            _callAudioProvider = callAudioProvider;

            // The device type is checked once here, so the wrapper is prepared for the phone only
            // when the controller is created.
            if (Device.Instance.Type == DeviceType.CSeries)
            {
                AudioDjWrapper.PrepareForCSeriesPhone();
            }
        }

        /// <summary>
        /// Write-only; the stored call state lives in the interfaces and the wrapper. The wrapper's
        /// IsOnPhone is read later by ShouldSpeakToPhone.
        /// </summary>
        internal bool IsOnThePhone
        {
            set
            {
				SapiInterface.IsOnThePhone = value;
				RecordedSoundInterface.IsOnThePhone = value;
				PlayFileInterface.IsOnThePhone = value;
				AudioDjWrapper.IsOnPhone = value;
                AdjustVolumeForTamarinPhoneCall(value);
            }
        }

        private void AdjustVolumeForTamarinPhoneCall(bool value)
        {
            // Only ISeries devices switch the TTS volume; for other types this does nothing.
            if (Device.Instance.Type == DeviceType.ISeries)
            {
                if (value)
                {
                    SapiInterface.TtsHandler.TtsPlayer.SetTamarinPhoneVolume();
                }
                else
                {
                    SapiInterface.TtsHandler.TtsPlayer.SetDefaultVolume();
                }
            }
        }

        #region BaseAudioController

        internal override long PlaySoundFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
        {
            // A null item yields 0 without stopping current playback.
            return audioItem == null ? 0 : PlayFile(audioItem, bLoop, bWaitUntilFinished);
        }

        internal override long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
        {
            // Clears any queued sentences as well as the active sound, then reports 1 if the file
            // started and 0 otherwise.
            StopPlayback();
            ActiveInterface = PlayFileInterface;
            if (PlayFileInterface.Play(audioItem, bWaitUntilFinished))
                return 1;

            return 0;
        }

        internal override void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished)
        {
            if (string.IsNullOrEmpty(strText)) return;
            PerformPlaySentence(strText, bSapiAsReserve, bWaitUntilFinished);
        }

        internal override void SpeakSentence(string strText, bool bWaitUntilFinished)
        {
            // Empty text is ignored. Unlike the feedback controller, this does not call
            // StopPlayback first; StartSentenceSpeak stops whatever is active.
            if (string.IsNullOrEmpty(strText)) return;

            Logger.Instance.Info("CommunicativeAudioController: SpeakSentence (strText)");
            StartSentenceSpeak(strText, bWaitUntilFinished, false);
        }

        /// <summary>
        /// Chooses between the phone player and the local speech player each time speech starts.
        /// </summary>
        protected override void CallSpeak(string text, bool bWaitUntilFinished)
        {
            if (ShouldSpeakToPhone())
            {
                SapiInterface.SpeakToPlayer(text, bWaitUntilFinished, PhonePlayer);
            }
            else 
            {
                base.CallSpeak(text, bWaitUntilFinished);
            }
        }

        private bool ShouldSpeakToPhone()
        {
            // Requires all three conditions: a CSeries or ISeries device, the wrapper reporting a
            // phone call, and AudioState in run view.
            bool isCSeriesOnAudioCall = Device.Instance.Type == DeviceType.CSeries;
            bool isTamarinOnAudioCall = Device.Instance.Type == DeviceType.ISeries; 
            
            if ((isCSeriesOnAudioCall || isTamarinOnAudioCall))
            {
                if (AudioDjWrapper.IsOnPhone && AudioState.IsRunView)
                {
                    return true; 
                }
            }

            return false;
        }

        /// <summary>
        /// Created lazily and cached once it is non-null. For other device types it stays null, but
        /// ShouldSpeakToPhone only returns true for the two types handled here.
        /// </summary>
        private IAudioBufferPlayer PhonePlayer
        {
            get
            {
                if (_phonePlayer == null)
                {
                    bool isCSeriesOnAudioCall = Device.Instance.Type == DeviceType.CSeries;
                    bool isTamarinOnAudioCall = Device.Instance.Type == DeviceType.ISeries; 
                    if (isCSeriesOnAudioCall)
                    {
                        _phonePlayer = AudioDjWrapper;
                    }
                    else if (isTamarinOnAudioCall)
                    {
                        _phonePlayer = _callAudioProvider.OutgoingAudioHandler;    
                    }
                }
                return _phonePlayer;
            }
        }

        /// <summary>
        /// The request id is ignored; all playback and any queue are stopped.
        /// </summary>
        internal override void StopPlayback(long playRequestId)
        {
            StopPlayback();
        }
        #endregion

        /// <summary>
        /// Gives callers direct access to the wrapper as a buffer player.
        /// </summary>
        internal IAudioBufferPlayer AudioBufferPlayer
        {
            get { return AudioDjWrapper; }
        }
    }
}
