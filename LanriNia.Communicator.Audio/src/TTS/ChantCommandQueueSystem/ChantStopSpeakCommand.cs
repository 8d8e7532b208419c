/*
 * Stops current playback when a speech object exists. Before it runs, the worker loop clears the
 * executed-but-not-started flag. Any speak command dequeued while a stop is still queued is
 * dropped.
 */
using Chant.SpeechKit;

namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    class ChantStopSpeakCommand : ChantCommandBase
    {
        public ChantStopSpeakCommand()
        {
        }

        public override string ToString()
        {
            return "StopSpeakCommand";
        }

        internal override void Execute(NChantTTS chantTts)
        {
            if (chantTts != null)
            {
                AudioLogging.Logger.Instance.Debug("ChantStopSpeakCommand.Execute: Before StopPlayback.");
                chantTts.StopPlayback();
                AudioLogging.Logger.Instance.Debug("ChantStopSpeakCommand.Execute: After StopPlayback.");
            }
        }
    }
}
