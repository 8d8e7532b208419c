/*
 * Defines a button template that pairs one button type with one command, each identified by a
 * fixed ID string. Its name, description and group come from the plugin's resource strings.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    /// <summary>
    /// Template for creating a write phrase button
    /// </summary>
    class WritePhraseButtonTemplate : PluginButtonTemplate
    {
        internal WritePhraseButtonTemplate()
            : base(PhraseRes.WritePhraseButtonTemplateName,
                PhraseRes.WritePhraseButtonTemplateDescription,
                PhraseRes.WritePhraseButtonTemplateGroup)
        {
            // Only the ID of the button type is filled in.
            ScriptButtonType type = new ScriptButtonType();
            type.ID = "{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}";
            this.ButtonType = type;

            ScriptCommand command = new ScriptCommand();
            command.ID = "{BE37193B-F793-4b0c-ADDD-36F4B2D53910}";
            // Commands is a list; this template adds exactly one command to it.
            this.Commands.Add(command);

        }
    }
}
