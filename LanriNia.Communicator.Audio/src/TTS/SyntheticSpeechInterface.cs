/*
 * Audio output interface for synthetic speech. It forwards text to the shared TtsPlayer, ignoring
 * null or empty text and stopping current speech before starting new speech. IsPlaying counts the
 * player as busy only when its last request had the same audible-cue flag as this interface.
 */
using LanriNia.Communicator.Audio.PlayFile;

namespace LanriNia.Communicator.Audio.TTS
{
     internal class SyntheticSpeechInterface : AudioOutputInterface
     {
          private readonly TtsHandler _ttsHandler;

          internal SyntheticSpeechInterface(TtsHandler ttsHandler, AudioState audioState,
               AudioDjWrapper audioDjWrapper, bool isAudibleCue)
               : base(audioState, audioDjWrapper, isAudibleCue)
          {
               _ttsHandler = ttsHandler;
          }

          internal TtsHandler TtsHandler
          {
               get { return _ttsHandler; }
          }

          internal void SpeakToPlayer(string text, bool waitUntilFinished, IAudioBufferPlayer audioBufferPlayer)
          {
               if (string.IsNullOrEmpty(text))
               {
                    return;
               }

               // Stopping first keeps a new phrase from overlapping one still in progress.
               _ttsHandler.TtsPlayer.StopSpeaking();

               // Passes true so the pronunciation map is always applied.
               _ttsHandler.TtsPlayer.SpeakToPlayer(text, waitUntilFinished, true, audioBufferPlayer);
          }

          internal void LocalSpeak(string text, bool waitUntilFinished)
          {
               if (string.IsNullOrEmpty(text))
               {
                    return;
               }

               _ttsHandler.TtsPlayer.StopSpeaking();

               _ttsHandler.TtsPlayer.Speak(text, waitUntilFinished, true, AudioDjWrapper.CurrentDeviceName,
                    AudioDjWrapper.Balance, IsAudibleCue);
          }

          internal override bool IsPlaying()
          {
               // Instances with different cue flags share one player. Comparing flags keeps a cue
               // interface from reporting ordinary speech as its own, and the reverse.
               return _ttsHandler.TtsPlayer.IsSpeaking() && (_ttsHandler.TtsPlayer.IsAudibleCue == IsAudibleCue);
          }

          internal override void StopPlayback()
          {
               _ttsHandler.TtsPlayer.StopSpeaking();
          }
     }
}
