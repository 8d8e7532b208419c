/*
 * Sets the speech object's volume level attribute from the engine in use. For BabTTS, a fixed
 * value is used when _acapelaVersion is Unknown or V6; for other BabTTS versions, a number is read
 * from the local machine registry. The two SAPI engines get fixed values. Nothing happens when no
 * speech object exists yet.
 */
using Chant.SpeechKit;
using Chant.Shared;
using Microsoft.Win32;

namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    class ChantSetDefaultVolumeCommand : ChantCommandBase
    {
        public override string ToString()
        {
            return "SetDefaultVolume";
        }

        /// <summary>
        /// Set through the write-only AcapelaVersion property before Execute runs, and used only to
        /// choose between the fixed BabTTS value and the registry lookup.
        /// </summary>
        private AcapelaHandler.AcapelaVersion _acapelaVersion;
        public AcapelaHandler.AcapelaVersion AcapelaVersion
        {
            set { _acapelaVersion = value; }
        }

        internal override void Execute(NChantTTS chantTts)
        {
            if (chantTts == null)
            {
                return;
            }

            var currentEngineNr = ChantHelper.GetCurrentEngine(chantTts);
            // Holds the volume level passed at the end. An engine that matches none of the
            // branches, including the -1 from GetCurrentEngine, leaves it at 0.
            int speed = 0;
            if (currentEngineNr == (int)ChantAPI.ChantAPI_BabTTS)
            {
                if (_acapelaVersion == AcapelaHandler.AcapelaVersion.Unknown ||
                    _acapelaVersion == AcapelaHandler.AcapelaVersion.V6)
                {
                    speed = 150;
                }
                else
                {
                    const string registryKeyLocation = @"SOFTWARE\Tobii\Communicator\4\";
                    const string keyName = "DefaultVolume";
                    RegistryKey hklm = Registry.LocalMachine;
                    RegistryKey key = hklm.OpenSubKey(registryKeyLocation);
                    // Kept when the key is missing, the value is empty, or reading or converting
                    // it throws (for example a non-string or non-numeric value). A stored "90"
                    // gives 90.
                    var defaultVolume = (int)125.0f;
                    if (key != null)
                    {
                        try
                        {
                            string registryValue = (string)key.GetValue(keyName);
                            if (!string.IsNullOrEmpty(registryValue))
                                defaultVolume = System.Convert.ToInt32(registryValue);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    speed = defaultVolume;
                }
            }
            else if (currentEngineNr == (int)ChantAPI.ChantAPI_IBMSAPI4)
            {
                speed = -1;
            }
            else if (currentEngineNr == (int)ChantAPI.ChantAPI_IBMSAPI5)
            {
                speed = 100;
            }
            chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_Attr_VolumeLevel, speed);
        }
    }
}
