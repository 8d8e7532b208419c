/*
 * Front end over ChantWrapper that applies the pronunciation map before speaking and records
 * whether the last request was an audible cue. The ChantWrapper property must be set before any
 * method runs, because every method dereferences it. TtsHandler sets it in its constructor.
 */
using LanriNia.Communicator.Audio.AudioLogging;

namespace LanriNia.Communicator.Audio.TTS
{
     internal class TtsPlayer
     {
          private ChantWrapper _chantWrapper;
          private readonly AudioState _audioState;

          internal TtsPlayer(AudioState audioState)
          {
               _audioState = audioState;
          }

          /// <summary>
          /// Set by Speak from its argument and reset to false by SpeakToPlayer.
          /// SyntheticSpeechInterface compares it with its own flag.
          /// </summary>
          public bool IsAudibleCue { get; private set; }

          internal ChantWrapper ChantWrapper
          {
               set { _chantWrapper = value; }
          }

          public void SetBufferingFrequency(BufferingFrequency freq)
          {
               _chantWrapper.SetBufferingFrequency(freq);
          }

          public void Speak(string text, bool waitUntilFinished, bool doPronunciationMapping, string deviceName, OutputDeviceBalance balance, bool isAudibleCue)
          {
               IsAudibleCue = isAudibleCue;
               var finalText = ApplyPronunciationMapping(text, doPronunciationMapping);
               _chantWrapper.Speak(finalText, waitUntilFinished, deviceName, balance);
          }

          public void SpeakToPlayer(string text, bool waitUntilFinished, bool doPronunciationMapping, IAudioBufferPlayer audioBufferPlayer)
          {
               IsAudibleCue = false;
               var finalText = ApplyPronunciationMapping(text, doPronunciationMapping);
               _chantWrapper.SpeakToPlayer(finalText, waitUntilFinished, audioBufferPlayer);
          }

          /// <summary>
          /// With mapping on, the AudioState pronunciation map rewrites the text. Otherwise the
          /// text passes through unchanged.
          /// </summary>
          private string ApplyPronunciationMapping(string text, bool doPronunciationMapping)
          {
               if (doPronunciationMapping)
               {
                    return _audioState.PronunciationMap.Map(text);
               }
               
               return text;
          }

          /// <summary>
          /// Stops only while IsSpeaking is true. That includes a buffer player that is still
          /// playing, so the player's queued audio is stopped too.
          /// </summary>
          public void StopSpeaking()
          {
               if (IsSpeaking())
               {
                    _chantWrapper.StopSpeaking();
               }
          }

          internal bool IsSpeaking()
          {
               return _chantWrapper.IsSpeaking();
          }

          internal void SetDefaultVolume()
          {
               _chantWrapper.SetDefaultVolume();
          }

          public void SetTamarinPhoneVolume()
          {
               _chantWrapper.SetTamarinPhoneVolume();
          }
     }
}
