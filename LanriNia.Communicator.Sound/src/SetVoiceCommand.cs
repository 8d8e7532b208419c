/*
 * Sets the text-to-speech voice through the application's speech controller. The voice is stored
 * as a name and an Acapela version, plus a display name kept for showing. Execute, ShowDialog and
 * GetDetails all resolve the stored name and version through the audio handler singleton. If no
 * voice is found, Execute does nothing, and the details fall back to the stored display name or
 * the bare stored name.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Audio.TTS;

namespace LanriNia.Communicator.Sound
{
    /// <summary>
    /// Command that sets the voice for the user.
    /// </summary>
    class SetVoiceCommand : PluginCommandClass<SoundPlugin>
    {
        /// <summary>
        /// The property identifyer for the voice property
        /// </summary>
        public static string _voiceProperty = "VoiceProperti";

        /// <summary>
        /// The property identifyer for the Acapela version proeprty (Regular or Transport)
        /// </summary>
        public static string _acapelaVersionProperty = "AcapelaVersion";

        /// <summary>
        /// Property key for the display name saved with the voice, which is used when the stored
        /// voice cannot be resolved.
        /// </summary>
        public static string _voiceNiceName = "VoiceNiceName";

        /// <summary>
        /// Gets the command id
        /// </summary>
        public static string CommandID
        {
            get { return "{84AF0F59-BC16-406c-BDB6-8BC848B5CFB0}"; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SetVoiceCommand()
            : base(CommandID, SoundResources.SetVoiceCommandName, SoundResources.SetVoiceCommandInfo,
            SoundResources.SoundPluginName, SoundResources.Synthesized)
        {
            this.HasDialog = true;
        }

        /// <summary>
        /// Exdecute the command
        /// </summary>
        /// <param name="properties"></param>
        public override void Execute(List<IProperty> properties)
        {
            // The count is raised before the lookup, so it also counts calls whose voice is not
            // found.
            ExecuteCount++;
            string currentVoice = GetPropertyValue(properties, _voiceProperty, string.Empty);
            // A missing version property falls back to NoVersion.
            AcapelaHandler.AcapelaVersion currentVersion = (AcapelaHandler.AcapelaVersion)GetPropertyValue(properties, _acapelaVersionProperty, (int)AcapelaHandler.AcapelaVersion.NoVersion);

            // When no voice matches the stored name and version, the call returns without changing
            // the engine.
            TtsVoice voice = AudioHandlerSingleton.Instance.GetVoice(currentVoice, currentVersion);
            if (voice != null)
            {
                // The engine is set by the resolved voice's name, with its Acapela version passed
                // as an integer.
                this.Document.DisplayDocument.Application.Tools.SpeechController.
                    SetTtsEngine(voice.Name, (int)voice.AcapelaVersion);
            }
        }

        /// <summary>
        /// Shows the dialog
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetActiveVoiceCommandDialog dlg = new SetActiveVoiceCommandDialog(this.Document.DisplayDocument);
            dlg.DialogText = this.Name;

            string currentVoice = GetPropertyValue(properties, _voiceProperty, string.Empty);
            AcapelaHandler.AcapelaVersion currentVersion = (AcapelaHandler.AcapelaVersion)GetPropertyValue(properties, _acapelaVersionProperty, (int)AcapelaHandler.AcapelaVersion.NoVersion);

            // The lookup may return null. The display name is given separately so the dialog has
            // text to show in that case.
            dlg.Voice = AudioHandlerSingleton.Instance.GetVoice(currentVoice, currentVersion);
            dlg.VoiceNiceName = this.GetNameToDisplay(properties);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Clearing first replaces any earlier settings with exactly the three keys below.
                properties.Clear();
                properties.Add(new PropertyClass(_voiceProperty, dlg.Voice.Name));
                properties.Add(new PropertyClass(_acapelaVersionProperty, (int)dlg.Voice.AcapelaVersion));
                properties.Add(new PropertyClass(_voiceNiceName, dlg.Voice.GetNiceName()));

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets called to retrive the details for this command
        /// </summary>
        /// <param name="properties">The properties for this command.</param>
        /// <returns>A meaning full string.</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            string currentVoice = GetPropertyValue(properties, _voiceProperty, string.Empty);
            AcapelaHandler.AcapelaVersion currentVersion = (AcapelaHandler.AcapelaVersion)GetPropertyValue(properties, _acapelaVersionProperty, (int)AcapelaHandler.AcapelaVersion.NoVersion);

            TtsVoice voice = AudioHandlerSingleton.Instance.GetVoice(currentVoice, currentVersion);
            if (voice != null)
            {
                // A voice that resolves shows its own nice name rather than the stored one, so a
                // renamed display text takes precedence.
                return voice.GetNiceName();
            }
            else
            {
                return this.GetNameToDisplay(properties);
            }
        }

        private string GetNameToDisplay(List<IProperty> properties)
        {
            string niceName = GetPropertyValue(properties, _voiceNiceName, string.Empty);
            // An empty stored display name falls back to the raw voice name, which itself defaults
            // to an empty string.
            if (niceName == string.Empty)
            {
                niceName = GetPropertyValue(properties, _voiceProperty, string.Empty);
            }

            return niceName;
        }
    }
}
