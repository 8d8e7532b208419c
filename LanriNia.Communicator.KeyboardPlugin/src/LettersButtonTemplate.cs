/*
 * Builds a page template whose script button type is LowerButtonType, referenced through its
 * ButtonTypeID constant so the two IDs stay in step. Its single command is the one LowerButtonType
 * lists as its default, and its name and description come from resources.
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
    class LettersButtonTemplate : PluginButtonTemplate
    {
        internal LettersButtonTemplate()
            : base(Properties.Resources.NormalPageTemplateName, Properties.Resources.NormalPageTemplateDescription, Properties.Resources.SubOnScreenKeyboard)
        {
            ScriptButtonType bt = new ScriptButtonType();
            bt.ID = LowerButtonType.ButtonTypeID;
            ButtonType = bt;

            ScriptCommand com = new ScriptCommand();
            com.ID = "{DB7A8807-F6B5-4147-9BAF-92F062637174}";
            Commands.Add(com);
        }
    }

}
