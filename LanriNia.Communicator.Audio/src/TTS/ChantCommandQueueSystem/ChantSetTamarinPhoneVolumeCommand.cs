/*
 * Sets the speech object's volume level attribute from a per-engine phone volume in the
 * application settings, picked by the current engine (BabTTS, SAPI4 or SAPI5). Any other engine,
 * including -1, gets 0. A null speech object leaves everything unchanged.
 */
using Chant.SpeechKit;
using Chant.Shared;
using Microsoft.Win32;

namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    class ChantSetTamarinPhoneVolumeCommand : ChantCommandBase
    {
        public override string ToString()
        {
            return "SetTamarinPhoneVolume";
        }

        internal override void Execute(NChantTTS chantTts)
        {
            if (chantTts == null)
            {
                return;
            }

            var currentEngineNr = ChantHelper.GetCurrentEngine(chantTts);
            int speed = 0;
            if (currentEngineNr == (int)ChantAPI.ChantAPI_BabTTS)
            {
                speed = LanriNia.Communicator.Audio.Properties.Settings.Default.CEBABTTSPhoneVolume;
            }
            else if (currentEngineNr == (int)ChantAPI.ChantAPI_IBMSAPI4)
            {
                // This setting is cast to int, while the other two are assigned directly.
                speed = (int)LanriNia.Communicator.Audio.Properties.Settings.Default.CESAPI4TTSPhoneVolume;
            }
            else if (currentEngineNr == (int)ChantAPI.ChantAPI_IBMSAPI5)
            {
                speed = LanriNia.Communicator.Audio.Properties.Settings.Default.CESAPI5TTSPhoneSound;
            }

            chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_Attr_VolumeLevel, speed);
        }

    }
}
