/*
 * Defines a button template that uses PhraseButtonType and attaches one script command, the same
 * command ID that PhraseButtonType lists among its defaults. The name, description and group come
 * from resources.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class ReadPhraseButtonTemplate : PluginButtonTemplate
    {
        internal ReadPhraseButtonTemplate()
            : base(PhraseRes.ReadPhraseButtonTemplateName, PhraseRes.ReadPhraseButtonTemplateDescription, PhraseRes.ReadPhraseButtonTemplateGroup)
        {
            ScriptButtonType type = new ScriptButtonType();
            type.ID = PhraseButtonType.ButtonTypeID;
            this.ButtonType = type;

            ScriptCommand command1 = new ScriptCommand();
            command1.ID = "{91954FB0-9D19-464e-A504-080B1BD1285E}";
            this.Commands.Add(command1);
        }
    }
}
