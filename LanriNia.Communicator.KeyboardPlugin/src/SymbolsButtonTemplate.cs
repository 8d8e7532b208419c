/*
 * Describes a button template that pairs the signs button type with one command, both referenced
 * only by ID, under the on-screen keyboard subgroup.
 */
using LanriNia.Communicator.KeyboardPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.KeyboardPlugin
{
   class SymbolsButtonTemplate : PluginButtonTemplate
   {
      internal SymbolsButtonTemplate(): base(Resources.SymbolsPageTemplateName,
                                             Resources.SymbolsPageTemplateDescription,
                                             Resources.SubOnScreenKeyboard)
      {
         ScriptButtonType buttonType = new ScriptButtonType();
         // Referencing SignsButtonType's ID makes created buttons highlight while the page's
         // content is signs.
         buttonType.ID = SignsButtonType.ButtonTypeID;
         ButtonType = buttonType;

         ScriptCommand cmd = new ScriptCommand();
         // Matches the default command SignsButtonType registers, keeping template and button type
         // consistent.
         cmd.ID = "{DB7A8807-F6B5-4147-9BAF-92F062637174}";
         Commands.Add(cmd);
      }
   }
}
