/*
 * Switches the speech object's audio output to the device whose product name exactly matches the
 * requested name. A short-lived NChantAudio object enumerates the output devices, and the matching
 * index is set on the speech object. A static field remembers the last name handled, so a repeat
 * of it returns at once. ChantThreadApplicationContext clears that field each time it creates a
 * new speech object.
 */
using Chant.SpeechKit;
using Chant.Shared;

namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    class ChantSetOutputDeviceCommand : ChantCommandBase
    {
        /// <summary>
        /// Shared by all instances. It starts null and is reset to empty, so after a reset a
        /// request for an empty name is skipped, while before any reset it is not.
        /// </summary>
        private static string _currentDeviceName;
        private readonly string _deviceName;

        internal ChantSetOutputDeviceCommand(string deviceName)
        {
            _deviceName = deviceName;
        }

        internal static void ResetCurrentDeviceName()
        {
            _currentDeviceName = string.Empty;
        }

        public override string ToString()
        {
            return "SetOutputDeviceCommand: " + _deviceName;
        }

        internal override void Execute(NChantTTS chantTts)
        {
            if (_deviceName == _currentDeviceName)
                return;

            AudioLogging.Logger.Instance.Info("ChantSetOutputDeviceCommand: Begin execute: " + _deviceName);

            if (chantTts == null)
                return;

            using (NChantAudio chantAudio = new NChantAudio())
            {
                ((NChantObject)chantAudio).SetStringProperty(ChantStringProperty.ChantStringProperty_CustomerID, "YOUR_CHANT_CUSTOMER_ID");
                ((NChantObject)chantAudio).SetStringProperty(ChantStringProperty.ChantStringProperty_CustomerKey, "YOUR_CHANT_CUSTOMER_KEY");

                int noOfOutputDevs = ((NChantObject)chantAudio).GetResourceCount(ChantSpeechResource.ChantSpeechResource_AudioOutDevice, 0, 0);
                bool deviceIsSet = false;
                // The first device with an exact name match wins, and its enumeration index is
                // what the speech object receives.
                for (int i = 0; i < noOfOutputDevs; i++)
                {
                    NChantAudioOutDevice chantDevice = chantAudio.GetChantAudioOutDevice(i);
                    if (chantDevice.ProductName == _deviceName)
                    {
                        AudioLogging.Logger.Instance.Info("ChantSetOutputDeviceCommand: Setting new TTS output device to " + _deviceName);
                        chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_AudioOutDevice, i);
                        deviceIsSet = true;
                        break;
                    }
                }
                if (!deviceIsSet)
                {
                    AudioLogging.Logger.Instance.Warning("ChantSetOutputDeviceCommand: Failed to find TTS output device with name " + _deviceName);
                }
            }
            // Recorded even when no device matched, so the same name is skipped until
            // ResetCurrentDeviceName runs. It is not recorded when chantTts was null.
            _currentDeviceName = _deviceName;
        }
    }
}
