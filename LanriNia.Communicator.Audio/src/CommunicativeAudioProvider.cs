/*
 * Entry point for communicative audio, which takes priority over feedback. Every play request
 * first stops feedback playback and then goes to the communicative controller. Stop and status
 * requests concern only the communicative controller, except StopTts, which stops speech on both.
 */
namespace LanriNia.Communicator.Audio
{
    using System.Collections.Generic;

    internal class CommunicativeAudioProvider : ICommunicationAudio
    {
        private readonly CommunicativeAudioController _communicativeAudioController;
        private readonly FeedbackAudioController _feedbackAudioController;

        internal CommunicativeAudioProvider(CommunicativeAudioController communicativeAudioController,
                                            FeedbackAudioController feedbackAudioController)
        {
            _communicativeAudioController = communicativeAudioController;
            _feedbackAudioController = feedbackAudioController;
        }

        #region ICommunicationAudio
        public long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
		{
			// Feedback is stopped before the file starts, so the two controllers do not play over
			// each other.
			_feedbackAudioController.StopPlayback();
			return _communicativeAudioController.PlayFile(audioItem, bLoop, bWaitUntilFinished);
		}

		/// <summary>
		/// Reports only the communicative controller; feedback audio does not count.
		/// </summary>
		public bool IsPlaying
		{
			get { return _communicativeAudioController.IsPlaying(); }
		}

		public void StopPlayback()
		{
			// Feedback playback is left running.
			_communicativeAudioController.StopPlayback();
		}
		
		public void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished)
		{
			_feedbackAudioController.StopPlayback();
			_communicativeAudioController.PlaySentence(strText,bSapiAsReserve,bWaitUntilFinished);
		}

		public void PlaySoundSentences(List<string> sentences, bool revert, bool wait)
        {
			_feedbackAudioController.StopPlayback();
			_communicativeAudioController.PlaySoundSentences(sentences, revert, wait);
        }

		/// <summary>
		/// Feedback playback is stopped, but the TTS call itself does not stop the communicative
		/// controller's current audio.
		/// </summary>
		public void SpeakTts(string text, bool usePronunciation)
		{
			_feedbackAudioController.StopPlayback();
			_communicativeAudioController.SpeakTts(text, usePronunciation);
		}

		public void StopTts()
		{
			// Both TTS players are stopped; this is the only member that stops speech on both
			// controllers.
			_feedbackAudioController.StopTts(); 
			_communicativeAudioController.StopTts();
		}	
		
		public void SpeakSentence(string strText, bool bWaitUntilFinished)
		{
			_feedbackAudioController.StopPlayback();
			_communicativeAudioController.SpeakSentence(strText,bWaitUntilFinished);
		}

		public bool CanPronounceText(string text)
		{
			return _communicativeAudioController.CanPronounceText(text);
		}

        public void SetOutputDeviceFromSettings(OutputDeviceType type, string id, OutputDeviceBalance balance)
        {
            // Changes only the communicative controller's output; feedback keeps its own device
            // setting.
            _communicativeAudioController.SetOutputDeviceFromSettings(type, id, balance);
        }
        #endregion
	}
}
