/*
 * Builds a button template for the on-screen keyboard subgroup that pairs a script button type
 * with one script command, each picked by a fixed ID, with its name and description taken from
 * resources.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;
using VSCommunicatorLib;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class CapsLockButtonTemplate : PluginButtonTemplate
    {
        internal CapsLockButtonTemplate()
            : base(Properties.Resources.CapsLockTemplateName, Properties.Resources.CapsLockTemplateDesription, Properties.Resources.SubOnScreenKeyboard)
        {
            ScriptButtonType bt = new ScriptButtonType();
            bt.ID = "{B88FD1CF-47A9-47a8-B045-FA84393EE97B}";
            ButtonType = bt;

            // The same command ID is the default command of DigitsButtonType and LowerButtonType,
            // and is also used by LettersButtonTemplate and NumbersButtonTemplate.
            ScriptCommand com = new ScriptCommand();
            com.ID = "{DB7A8807-F6B5-4147-9BAF-92F062637174}";
            Commands.Add(com);
        }
    }
}
