/*
 * Applies a speed in the range -10 to 10 to the current engine. BabTTS gets the value converted to
 * its own scale. Other engines get it unchanged, and only when the IsSupported check below passes.
 */
using Chant.SpeechKit;
using Chant.Shared;

namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    class ChantSetSpeedCommand : ChantCommandBase
    {
        private readonly int _speed;

        internal ChantSetSpeedCommand(int speed)
        {
            _speed = speed;
        }

        public override string ToString()
        {
            return "SetSpeedCommand: " + _speed;
        }

        internal override void Execute(NChantTTS chantTts)
        {
            AudioLogging.Logger.Instance.Info("ChantSetSpeechCommand: Begin execute.");

            if (chantTts == null)
            {
                AudioLogging.Logger.Instance.Info("ChantSetSpeechCommand: ChantTts was null");
                return;
            }

            if (ChantHelper.GetCurrentEngine(chantTts) == (int)ChantAPI.ChantAPI_BabTTS)
            {
                AudioLogging.Logger.Instance.Info("ChantSetSpeechCommand: Set speed for bab tts.");
                int speedInTamarin = _speed;
                // Out-of-range input falls back to 100. Within range, the base is 100, negatives
                // scale by 7 and positives by 20: -10 gives 30, -5 gives 65, 0 gives 100, 3 gives
                // 160, 10 gives 300.
                if (speedInTamarin < -10 || speedInTamarin > 10)
                {
                    speedInTamarin = 100;
                }
                else
                {
                    if (speedInTamarin >= -10 && speedInTamarin <= 0)
                        speedInTamarin = 100 + (speedInTamarin * 7);
                    else
                        speedInTamarin = 100 + (speedInTamarin * 20);
                }
                chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_BabTTS_SpeechSpeed, speedInTamarin);

            }
            else if (chantTts.IsSupported(ChantEnumeration.ChantEnumeration_SpeechSpeed, 31)) // Chant 6 doesn't have a defined value for MS American
            {
                AudioLogging.Logger.Instance.Info("ChantSetSpeechCommand: Set speed for other.");
                // Other engines receive the raw value with no range check. An engine failing the
                // check is left unchanged.
                chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_MSAmer_Attr_Speed, _speed);
            }

            AudioLogging.Logger.Instance.Info("ChantSetSpeechCommand: Finished execute.");
        }
    }
}
