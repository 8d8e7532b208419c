/*
 * Builds a page template whose script button type is DigitsButtonType, referenced through its
 * ButtonTypeID constant so the two IDs stay in step. Its single command is the one
 * DigitsButtonType lists as its default, and its name and description come from resources.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using VSCommunicatorLib;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class NumbersButtonTemplate : PluginButtonTemplate
    {
        internal NumbersButtonTemplate()
            : base(Properties.Resources.NumbersPageTemplateName, Properties.Resources.NumbersPageTemplateDescription, Properties.Resources.SubOnScreenKeyboard)
        {
            ScriptButtonType bt = new ScriptButtonType();
            bt.ID = DigitsButtonType.ButtonTypeID;
            ButtonType = bt;

            ScriptCommand com = new ScriptCommand();
            com.ID = "{DB7A8807-F6B5-4147-9BAF-92F062637174}";
            Commands.Add(com);
        }
    }

}
