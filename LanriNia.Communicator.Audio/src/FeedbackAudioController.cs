/*
 * Plays short feedback audio, such as audible cues, on one player with the audible-cue flag set.
 * Requests that would interrupt its own current playback are refused: PlaySoundFile and
 * PlaySentence return without effect while something is playing. SpeakSentence and PlayFile stop
 * current playback instead.
 */
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.TTS;

namespace LanriNia.Communicator.Audio
{
    internal class FeedbackAudioController : BaseAudioController
    {
        internal FeedbackAudioController(TtsHandler ttsHandler, AudioState audioState, OutputDeviceHandler outputDeviceHandler)
            : base(ttsHandler, audioState, outputDeviceHandler, 1, true)
		{
		}

        #region BaseAudioController
        internal override long PlaySoundFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
        {
            // Returns 0 without playing for a null item or while this controller is busy;
            // otherwise it behaves as PlayFile.
            return audioItem == null || IsPlaying() ? 0 : PlayFile(audioItem, bLoop, bWaitUntilFinished);
        }

        internal override long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
        {
            // Stops and empties any queue before the file starts; the result is 1 if the file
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
            // A new sentence is dropped, rather than queued, while feedback is still playing.
            if (IsPlaying())
                return;

            PerformPlaySentence(strText, bSapiAsReserve, bWaitUntilFinished);
        }

        internal override void SpeakSentence(string strText, bool bWaitUntilFinished)
        {
            if (string.IsNullOrEmpty(strText)) return;

            Logger.Instance.Info("FeedbackAudioController: SpeakSentence (strText)");
            // Clears the queue even outside async mode before speaking. StartSentenceSpeak would
            // otherwise only abandon an async queue when speech was already active.
            StopPlayback();
            StartSentenceSpeak(strText, bWaitUntilFinished, true);
        }

        internal override void StopPlayback(long playRequestId)
        {
            StopPlayback();
        }
        #endregion
    }   
}
