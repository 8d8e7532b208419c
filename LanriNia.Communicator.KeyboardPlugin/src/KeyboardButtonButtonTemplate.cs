/*
 * Builds a keyboard button template from a script button type and one script command, each chosen
 * by fixed ID, and sets the command's SendText property to "True".
 * KeyboardButtonWriteButtonTemplate uses the same type and command IDs and differs only in setting
 * SendText to "False".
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
    class KeyboardButtonButtonTemplate : PluginButtonTemplate
    {
        internal KeyboardButtonButtonTemplate()
            : base(Properties.Resources.KeyboardButtonTemplateName, Properties.Resources.KeyboardButtonTemplateDescription, Properties.Resources.SubOnScreenKeyboard)
        {
            ScriptButtonType bt = new ScriptButtonType();
            bt.ID = "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}";
            ButtonType = bt;

            ScriptCommand com = new ScriptCommand();
            com.ID = "{0AC41869-EE0D-4565-BE72-5A485E7E75CE}";
            com.CommandProperties.Add(new PropertyClass("SendText", true.ToString()));
            Commands.Add(com);

        }
    }
}
