/*
 * Defines a button template that pairs the phrase-list button type with one script command whose
 * SelectTarget property is bool.TrueString. The template's name, description and group come from
 * the plugin's resources.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class PhraseCategoryTemplate : PluginButtonTemplate
    {
        internal PhraseCategoryTemplate()
            : base(PhraseRes.PhraseCategoryTemplateName, PhraseRes.PhraseCategoryTemplateDescription, PhraseRes.PhraseCategoryTemplateGroup)
        {
            ScriptButtonType type = new ScriptButtonType();
            type.ID = PhraseListButtonType.ButtonTypeID;
            this.ButtonType = type;

            ScriptCommand command = new ScriptCommand();
            command.ID = "{288234CE-381D-4ab4-B6BA-BCA7FF630849}";
            command.CommandProperties.Add(new PropertyClass("SelectTarget", bool.TrueString));
            this.Commands.Add(command);
        }
    }
}
