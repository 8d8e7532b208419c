/*
 * Provides a button template that runs the speak command. Its one script command refers to
 * SpeakMessageWindow by ID and carries no properties, so that command's default settings apply
 * until it is configured.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class SpeakContentTemplate : PluginButtonTemplate
    {
        internal SpeakContentTemplate()
            : base(MessageWindowResource.SpeakContentTemplateName,
                 MessageWindowResource.SpeakContentTemplateDescription,
                MessageWindowResource.SubSpeak)
        {

            ScriptCommand speakCommand = new ScriptCommand();
            // The command is linked by its ID constant rather than by an instance.
            speakCommand.ID = SpeakMessageWindow.CommandID;
            base.Commands.Add(speakCommand);
        }
    }
}
