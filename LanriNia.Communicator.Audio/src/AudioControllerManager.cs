/*
 * Builds the communicative, feedback and notification audio controllers on one shared TTS handler,
 * audio state and output device handler, and wraps each in a provider that the public members pick
 * by SoundType. The communicative and feedback providers are both given the communicative and the
 * feedback controller, while the notification provider gets only its own controller. A single
 * CallAudioProvider is passed to the communicative controller and also exposed as CallAudio. Its
 * outgoing handler then plays through the communicative controller's buffer player. Play, speak
 * and device calls hold no logic beyond this routing and the int-to-enum casts.
 */
using System.Collections.Generic;
using AudioDjStudio;
using NAudio.Wave;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Audio.CallAudio;
using LanriNia.Communicator.Audio.Recording;
using LanriNia.Communicator.Audio.TTS;
using AudioSoundRecorder;

namespace LanriNia.Communicator.Audio
{
    internal class AudioControllerManager
    {
        private readonly CommunicativeAudioController _communicativeSpeechController;
        private readonly FeedbackAudioController _feedbackSpeechController;
        private readonly NotificationAudioController _notificationSpeechController;

        private readonly ICommunicationAudio _communicativeAudio;
        private readonly ICommunicationAudio _feedbackAudio;
        private readonly INotificationAudio _notificationAudio;
        private readonly ICallAudio _callAudio;

        internal AudioControllerManager(AudioState audioState, TtsHandler ttsHandler, OutputDeviceHandler outputDeviceHandler)
        {
            // Created before the controllers because the communicative controller takes it as a
            // constructor argument.
            var callAudioProvider = new CallAudioProvider(outputDeviceHandler);
            _communicativeSpeechController = new CommunicativeAudioController(ttsHandler, callAudioProvider, audioState, outputDeviceHandler);
            _feedbackSpeechController = new FeedbackAudioController(ttsHandler, audioState, outputDeviceHandler);
            _notificationSpeechController = new NotificationAudioController(ttsHandler, audioState, outputDeviceHandler);

            _communicativeAudio = new CommunicativeAudioProvider(_communicativeSpeechController, _feedbackSpeechController);
            _feedbackAudio = new FeedbackAudioProvider(_communicativeSpeechController, _feedbackSpeechController);
            _notificationAudio = new NotificationAudioProvider(_notificationSpeechController);
            _callAudio = callAudioProvider;

            // Runs last because it needs the communicative controller's AudioBufferPlayer.
            // Outgoing call audio ends up on the same player as communicative speech.
            callAudioProvider.OutgoingAudioHandler.SpeakersPlayer = _communicativeSpeechController.AudioBufferPlayer;
        }

        /// <summary>
        /// Write-only, and it reaches only the communicative controller; the feedback and
        /// notification controllers never see the phone state.
        /// </summary>
        internal bool IsOnPhone
        {
            set { _communicativeSpeechController.IsOnThePhone = value; }
        }

        public ICommunicationAudio CommunicativeAudio
        {
            get { return _communicativeAudio; }
        }

        public ICommunicationAudio FeedbackAudio
        {
            get { return _feedbackAudio; }
        }

        public INotificationAudio NotificationAudio
        {
            get { return _notificationAudio; }
        }

        public ICallAudio CallAudio
        {
            get { return _callAudio; }
        }

        /// <summary>
        /// Returns 0 without playing when the item is null or the sound type matches none of the
        /// three branches. Otherwise it returns whatever the chosen provider's PlayFile returns.
        /// </summary>
        public long PlayAudioItem(AudioItem audioItem,
            bool bLoop, bool bWaitUntilFinished, SoundType soundType)
        {
            if (audioItem == null)
                return 0;
            if (soundType == SoundType.CommunicativeSound)
                return _communicativeAudio.PlayFile(audioItem, bLoop, bWaitUntilFinished);
            if (soundType == SoundType.FeedbackSound)
                return _feedbackAudio.PlayFile(audioItem, bLoop, bWaitUntilFinished);
            if (soundType == SoundType.NotificationSound)
                return _notificationAudio.PlayFile(audioItem, bLoop, bWaitUntilFinished);
            return 0;
        }

        /// <summary>
        /// Handles only communicative and feedback sounds. A NotificationSound request does nothing
        /// here, as does any other value. The providers take the sentence list first, so the
        /// argument order changes at the call.
        /// </summary>
        public void PlaySoundSentences(bool revert, bool wait, SoundType soundType, List<string> sentences)
        {
            if (soundType == SoundType.CommunicativeSound)
            {
                _communicativeAudio.PlaySoundSentences(sentences, revert, wait);
            }
            else if (soundType == SoundType.FeedbackSound)
            {
                _feedbackAudio.PlaySoundSentences(sentences, revert, wait);
            }
        }

        /// <summary>
        /// As with sentences, notification sounds are not spoken: only the two communication
        /// providers are reachable.
        /// </summary>
        public void SpeakSentence(string strText, bool bWaitUntilFinished, SoundType soundType)
        {
            if (soundType == SoundType.CommunicativeSound)
                _communicativeAudio.SpeakSentence(strText, bWaitUntilFinished);
            else if (soundType == SoundType.FeedbackSound)
                _feedbackAudio.SpeakSentence(strText, bWaitUntilFinished);
        }

        public bool CanPronounceText(string text)
        {
            return _communicativeAudio.CanPronounceText(text); // it supposes that the synthesizers are the same for both controllers
        }

        /// <summary>
        /// The ints are cast straight to the enums with no range check, so a value outside the
        /// defined members passes through as an undefined enum value. The setters for the other two
        /// sound types below follow the same pattern.
        /// </summary>
        public void SetCommunicativeSoundOutputDevice(int type, string id, int balance)
        {
            _communicativeAudio.SetOutputDeviceFromSettings((OutputDeviceType)type, id, (OutputDeviceBalance)balance);
        }

        public void SetFeedbackSoundOutputDevice(int type, string id, int balance)
        {
            _feedbackAudio.SetOutputDeviceFromSettings((OutputDeviceType)type, id, (OutputDeviceBalance)balance);
        }

        public void SetNotificationSoundOutputDevice(int type, string id, int balance)
        {
            _notificationAudio.SetOutputDeviceFromSettings((OutputDeviceType)type, id, (OutputDeviceBalance)balance);
        }
      
    }
}
