/*
 * Plain container of three boolean flags describing speech progress.
 */
namespace LanriNia.Communicator.Audio.TTS
{
     internal class SpeakingState
     {
          internal bool IsSpeaking { get; set; }

          internal bool WasSpeakingStarted { get; set; }

          internal bool SpeakCommandExecutedButNotStarted { get; set; }
     }
}
