using Chant.SpeechKit;

namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    /// <summary>
    /// Ends the speech thread's message loop, so that the thread ends before the process (or its
    /// domain) does. Under Mono the end otherwise aborts the thread inside a timer tick, whose
    /// error box then keeps the process from ending.
    /// </summary>
    class ChantExitThreadCommand : ChantCommandBase
    {
        public override string ToString()
        {
            return "ChantExitThreadCommand";
        }

        internal override void Execute(NChantTTS chantTts)
        {
            // Only called as the process or its domain ends; under Mono ExitThread does not end a
            // loop whose thread holds other forms (the device handler's timer), Exit does.
            System.Windows.Forms.Application.Exit();
        }
    }
}
