/*
 * Entry point for feedback audio, which yields to communicative audio. Every play request returns
 * without effect, or 0 for PlayFile, while the communicative controller is playing. Otherwise the
 * request goes to the feedback controller, which applies its own busy checks. Apart from StopTts,
 * nothing here stops communicative audio.
 */
namespace LanriNia.Communicator.Audio
{
    using System.Collections.Generic;

    internal class FeedbackAudioProvider : ICommunicationAudio
    {
        private readonly CommunicativeAudioController _communicativeAudioController;
        private readonly FeedbackAudioController _feedbackAudioController;

        internal FeedbackAudioProvider(CommunicativeAudioController communicativeAudioController, FeedbackAudioController feedbackAudioController)
        {
            _communicativeAudioController = communicativeAudioController;
            _feedbackAudioController = feedbackAudioController;
        }

        #region ICommunicationAudio

        public long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
		{
		    // Returns 0 without playing while communicative audio is playing.
		    return _communicativeAudioController.IsPlaying() ? 
                0 : _feedbackAudioController.PlayFile(audioItem, bLoop, bWaitUntilFinished);
		}

		/// <summary>
		/// Reports only feedback playback.
		/// </summary>
		public bool IsPlaying
		{
			get { return _feedbackAudioController.IsPlaying(); }
		}

		public void StopPlayback()
		{
			_feedbackAudioController.StopPlayback();
		}
		
		public void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished)
		{
			if (_communicativeAudioController.IsPlaying()) return;
            _feedbackAudioController.PlaySentence(strText, bSapiAsReserve, bWaitUntilFinished);
		}

		public void PlaySoundSentences(List<string> sentences, bool revert, bool wait)
        {
            if (_communicativeAudioController.IsPlaying()) return;
			_feedbackAudioController.PlaySoundSentences(sentences, revert, wait);
        }

		public void SpeakTts(string text, bool usePronunciation)
		{
            if (_communicativeAudioController.IsPlaying()) return;
			_feedbackAudioController.SpeakTts(text, usePronunciation);
		}

		public void StopTts()
		{
		    // Stops TTS on both controllers, so feedback callers can also end communicative
		    // speech.
		    _communicativeAudioController.StopTts();  
			_feedbackAudioController.StopTts();
		}
		
		public void SpeakSentence(string strText, bool bWaitUntilFinished)
		{
            if (_communicativeAudioController.IsPlaying()) return;
			_feedbackAudioController.SpeakSentence(strText, bWaitUntilFinished);
		}

        public bool CanPronounceText(string text)
        {
            // Uses the communicative controller's recordings, matching the answer the
            // communicative provider gives.
            return _communicativeAudioController.CanPronounceText(text);
        }

        public void SetOutputDeviceFromSettings(OutputDeviceType type, string id, OutputDeviceBalance balance)
        {
            // Changes only the feedback controller's output device.
            _feedbackAudioController.SetOutputDeviceFromSettings(type, id, balance);
        }
        #endregion
    }
}
