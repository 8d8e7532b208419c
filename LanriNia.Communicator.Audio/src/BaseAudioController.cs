/*
 * Coordinates one audio output: it owns an AudioDjWrapper and three playback interfaces built on
 * it (synthetic speech, recorded sound, sound file), tracks which interface is active, and stops
 * it before other audio starts. It also runs a queue of sentences and sound files, either
 * blocking, where PlaySoundSentences loops inside a no-termination section, or asynchronously,
 * where each interface's PlaybackCompleted event advances the queue by one item. Queue state lives
 * in SoundSentences, PlayedSentences and PlayingAsyncSentences, plus the revert and wait options
 * captured when the queue starts. Subclasses decide how file and speech requests interrupt current
 * audio, and may reroute speech by overriding CallSpeak.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.Audio.RecordedSound;
using LanriNia.Communicator.Audio.TTS;
using LanriNia.Communicator.Utilities;
using TerminationHandler = LanriNia.Communicator.Utilities.TerminationHandler;

namespace LanriNia.Communicator.Audio
{
	using System;

	internal abstract class BaseAudioController
    {
		protected readonly SyntheticSpeechInterface SapiInterface;
		protected readonly RecordedSoundInterface RecordedSoundInterface;
		protected readonly PlayFileInterface PlayFileInterface;
		protected readonly AudioDjWrapper AudioDjWrapper;
		protected readonly OutputDeviceHandler OutputDeviceHandler;
        protected readonly AudioState AudioState;

        /// <summary>
        /// Interface most recently started; null until the first playback. IsPlaying and
        /// HaltPlayback look only at this interface, and it stays set after playback stops.
        /// </summary>
        protected AudioOutputInterface ActiveInterface;

        /// <summary>
        /// True only while a non-blocking queue is running. Completion events advance the queue
        /// only when it is set, and StopPlayingSentences empties the queue only when it is set.
        /// </summary>
        protected bool PlayingAsyncSentences;
		/// <summary>
		/// Options applied to every entry of the current queue, captured in PlaySoundSentences.
		/// </summary>
		protected bool PlayingSentenceRevertToSapi;
		protected bool PlayingSentenceWait;
		/// <summary>
		/// Number of queue entries already consumed, which is also the index of the next entry. It
		/// is advanced before an entry plays, so an entry that fails to start still counts as
		/// consumed.
		/// </summary>
		protected int PlayedSentences;
		protected readonly List<string> SoundSentences;

        internal BaseAudioController(TtsHandler ttsHandler, AudioState audioState, OutputDeviceHandler outputDeviceHandler, short playerCount,
            bool isAudibleCue)
        {
            IsAudibleCue = isAudibleCue;
			ActiveInterface = null;
            this.OutputDeviceHandler = outputDeviceHandler;
            this.AudioState = audioState;

			// All three interfaces share this wrapper, so they play through the same device
			// settings and the same player count.
			AudioDjWrapper = new AudioDjWrapper(this.OutputDeviceHandler, playerCount);
			SapiInterface = new SyntheticSpeechInterface(ttsHandler, audioState, AudioDjWrapper, isAudibleCue);
			RecordedSoundInterface = new RecordedSoundInterface(audioState, AudioDjWrapper, isAudibleCue);
			PlayFileInterface = new PlayFileInterface(audioState, AudioDjWrapper, isAudibleCue);

			// All three completion events lead to ContinuePlayingSentences, so whichever interface
			// finishes, the next queued entry starts.
			SapiInterface.PlaybackCompleted += OnSapiCompleted;
			RecordedSoundInterface.PlaybackCompleted += OnRecordedSpeechSentenceCompleted;
			PlayFileInterface.PlaybackCompleted += OnSoundFileCompleted;
			PlayingAsyncSentences = false;
			PlayingSentenceRevertToSapi = false;
			PlayingSentenceWait = false;
			PlayedSentences = 0;
			SoundSentences = new List<string>();
        }

        protected bool IsAudibleCue { get; private set; }

        internal abstract long PlaySoundFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished);

        internal abstract long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished);

        internal abstract void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished);

        internal abstract void SpeakSentence(string strText, bool bWaitUntilFinished);

        internal abstract void StopPlayback(long playRequestId);

        /// <summary>
        /// Plays text from recordings, falling back to the subclass's SpeakSentence (synthetic
        /// speech) only when bSapiAsReserve is set and the recordings cannot pronounce the text.
        /// The result is true when bSapiAsReserve is set or the text is pronounceable. For example,
        /// with bSapiAsReserve false and unpronounceable text, the recorded interface is still
        /// started but the result is false, and the queue loop then moves on to the next entry.
        /// </summary>
        internal bool PerformPlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished)
        {
            bool bCanPronounce = false;
            if (bSapiAsReserve)
            {
                bCanPronounce = RecordedSoundInterface.CanPronounceText(strText);
            }

            if (bSapiAsReserve && !bCanPronounce)
            {
                SpeakSentence(strText, bWaitUntilFinished);
            }
            else
            {
                HaltPlayback();
                ActiveInterface = RecordedSoundInterface;
                RecordedSoundInterface.Play(strText, bWaitUntilFinished);
            }

            return bCanPronounce || bSapiAsReserve || RecordedSoundInterface.CanPronounceText(strText);
        }

		/// <summary>
		/// When another interface is active, that interface is stopped. When speech is already
		/// active, only the async queue is abandoned and the speech interface itself is not stopped
		/// here. The speech is then started through the overridable CallSpeak.
		/// </summary>
		protected void StartSentenceSpeak(string strText, bool bWaitUntilFinished, bool bAudibleCue)
        {
            if (ActiveInterface != SapiInterface)
                HaltPlayback();
            else
                StopPlayingSentences();

            ActiveInterface = SapiInterface;
            CallSpeak(strText, bWaitUntilFinished);
        }

		/// <summary>
		/// Default route for speech: the local player of the speech interface.
		/// </summary>
		protected virtual void CallSpeak(string text, bool bWaitUntilFinished)
        {
            SapiInterface.LocalSpeak(text, bWaitUntilFinished);
        }

        /// <summary>
        /// Speaks through the TTS player directly, using the wrapper's current device name and
        /// balance. It does not stop other audio or change ActiveInterface, so IsPlaying does not
        /// report this speech.
        /// </summary>
        internal void SpeakTts(string text, bool bUsePronunciation)
        {
			SapiInterface.TtsHandler.TtsPlayer.Speak(text, false, bUsePronunciation, AudioDjWrapper.CurrentDeviceName, AudioDjWrapper.Balance, IsAudibleCue);
        }

        internal void StopTts()
        {
			SapiInterface.TtsHandler.TtsPlayer.StopSpeaking();
        }

        /// <summary>
        /// False when nothing has been started yet.
        /// </summary>
        internal bool IsPlaying()
		{
		    return ActiveInterface != null && ActiveInterface.IsPlaying();
		}

		/// <summary>
		/// Abandons an async queue first, then stops the active interface. Stopping the interface
		/// may raise its completion event, and because the async flag is already cleared, that
		/// event cannot start the next entry.
		/// </summary>
		private void HaltPlayback()
        {
            if (ActiveInterface != null)
            {
                StopPlayingSentences();
                Logger.Instance.Info("BaseAudioController: Before StopPlayback");
                ActiveInterface.StopPlayback();
                Logger.Instance.Info("BaseAudioController: After StopPlayback");
            }
        }

		/// <summary>
		/// Unlike HaltPlayback, this empties the queue even when no async queue is running, so a
		/// blocking queue is discarded too.
		/// </summary>
		internal void StopPlayback()
        {
            ClearSentences();
            HaltPlayback();
        }

		private void ClearSentences()
		{
			SoundSentences.Clear();
			PlayedSentences = 0;
		}

		/// <summary>
		/// Has an effect only in async mode. The flag, counter and list are reset together so that
		/// a later completion event finds nothing to continue.
		/// </summary>
		private void StopPlayingSentences()
        {
            if (PlayingAsyncSentences)
            {
                Logger.Instance.Info("BaseAudioController: Disable Playing Async Sentences (in StopPlayback)");
                PlayingAsyncSentences = false;
                PlayedSentences = 0;
                SoundSentences.Clear();
            }
        }

		internal void PlaySoundFiles(List<string> soundFiles)
        {
		    PlaySoundSentences(soundFiles, true, true);
        }

		/// <summary>
		/// Replaces any current queue with the given entries. An empty string marks the entry after
		/// it as a sound file; any other entry is treated as a sentence.
		/// </summary>
		internal void PlaySoundSentences(List<string> soundSentences, bool bRevert, bool bWait)
		{
            if ( PlayingAsyncSentences )
            {
                Logger.Instance.Info("BaseAudioController: Recall of PlaySentences");
            }
			HaltPlayback();
			SoundSentences.Clear();
			// The entries are copied, so later changes to the caller's list do not affect
			// playback.
			SoundSentences.AddRange(soundSentences);
			PlayedSentences = 0;
			PlayingSentenceRevertToSapi = bRevert;
			PlayingSentenceWait = bWait;
			if (bWait)
			{
				// The actual usage of this function is to launch the audible cue.
				// We must not stop until all sounds are played:
                TerminationHandler.TerminationHandlerSingleton.BeginNoTerminationSection();

				// Each call consumes at least one entry, so Count is an upper bound on the calls
				// needed. For example, with entries ["Hi", "", "ding.wav"], the second call
				// consumes both the marker and the file, and the third call finds the queue
				// exhausted and returns false. A termination request ends the loop early.
				for (int counter = 0; counter < soundSentences.Count && !TerminationHandler.TerminationHandlerSingleton.ReceivedTerminationRequest(); counter++)
				{
					this.PlayNextSentenceOrSound();
				}

                TerminationHandler.TerminationHandlerSingleton.EndNoTerminationSection();
			}
			else
			{
				// The flag is set before the first entry starts, so the first completion event
				// continues the queue.
				PlayingAsyncSentences = true;
				this.ContinuePlayingSentences();
			}
		}

        internal void OnSoundFileCompleted(object sender, EventArgs args)
        {
            Logger.Instance.Info("BaseAudioController: OnSoundFileCompleted");
            ContinuePlayingSentences();
        }

        internal void OnRecordedSpeechSentenceCompleted(object sender, EventArgs args)
        {
            Logger.Instance.Info("BaseAudioController: OnRecordedSpeechSentenceCompleted");
            ContinuePlayingSentences();
        }

        internal void OnSapiCompleted(object sender, EventArgs args)
        {
            Logger.Instance.Info("BaseAudioController: OnSapiCompleted");
            ContinuePlayingSentences();
        }

        /// <summary>
        /// Clears the flag before starting the next entry. That entry goes through HaltPlayback,
        /// which would otherwise see async mode and empty the queue. The flag is restored only if
        /// something started; otherwise async mode ends there.
        /// </summary>
        private void ContinuePlayingSentences()
        {
            Logger.Instance.Info("BaseAudioController: ContinuePlayingSentences");
            if (PlayingAsyncSentences)
            {
                PlayingAsyncSentences = false;
                if (PlayNextSentenceOrSound())
                    PlayingAsyncSentences = true;
            }
        }

        /// <summary>
        /// Advances through the queue until one entry reports that it is playing or the entries run
        /// out, and returns whether something is playing. Marker entries only set bSoundPlayed and
        /// never end the loop on their own.
        /// </summary>
        private bool PlayNextSentenceOrSound()
        {
            bool bPlaying = false;
            if (PlayedSentences < SoundSentences.Count)
            {
                // An empty entry marks the following entry as a sound file
                bool bSoundPlayed = false;
                do
                {
                    PlayedSentences++;

                    string strSentenceOrSound;
                    try
                    {
                        strSentenceOrSound = SoundSentences[PlayedSentences - 1];
                    }
                    catch (Exception)
                    {
                        return true;
                    }

                    // Marker entry: the next non-empty entry is played as a file. A marker at the
                    // end of the queue plays nothing.
                    if (strSentenceOrSound == "")
                    {
                        bSoundPlayed = true;
                    }
                    else
                    {
                        if (bSoundPlayed)
                        {
                            Logger.Instance.Info("BaseAudioController: Before PerformPlaySentence (strSentenceOrSound)");
                            // Played through the interface like a sentence: PlayFile would stop
                            // playback and so clear the rest of the queue.
                            HaltPlayback();
                            ActiveInterface = PlayFileInterface;
                            bPlaying = PlayFileInterface.Play(new AudioItem(strSentenceOrSound), PlayingSentenceWait);
                            Logger.Instance.Info("BaseAudioController: After PerformPlaySentence");
                        }
                        else
                        {
                            Logger.Instance.Info("BaseAudioController: Before PerformPlaySentence (strSentenceOrSound)");
                            // With wait set, this returns after the sentence has finished, so the
                            // blocking loop in PlaySoundSentences plays entries one after another.
                            bPlaying = PerformPlaySentence(strSentenceOrSound, PlayingSentenceRevertToSapi, PlayingSentenceWait);
                            Logger.Instance.Info("BaseAudioController: After PerformPlaySentence");
                        }

                        // The marker applies to one entry only.
                        bSoundPlayed = false;
                    }
                }
                while (!bPlaying && PlayedSentences < SoundSentences.Count);
            }

            return bPlaying;
        }

        /// <summary>
        /// Always answered by the recorded-sound interface, whatever interface is active.
        /// </summary>
        internal bool CanPronounceText(string strText)
		{
			return RecordedSoundInterface.CanPronounceText(strText);
		}

        /// <summary>
        /// Changes the device used by all three interfaces, because they share the wrapper.
        /// </summary>
        internal void SetOutputDeviceFromSettings(OutputDeviceType type, string id, OutputDeviceBalance balance)
        {
            AudioDjWrapper.SetOutputDeviceFromSettings(type, id, balance);
        }
    }
}
