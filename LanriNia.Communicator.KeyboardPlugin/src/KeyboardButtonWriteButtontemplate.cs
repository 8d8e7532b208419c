/*
 * Builds a write template from the same script button type and command IDs as
 * KeyboardButtonButtonTemplate, with its name and description taken from resources. The only
 * difference is that the command's SendText property holds "False" instead of "True".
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
    class KeyboardButtonWriteButtonTemplate : PluginButtonTemplate
    {
        internal KeyboardButtonWriteButtonTemplate()
            : base(Properties.Resources.WriteTemplateName, Properties.Resources.WriteTemplateDescription, Properties.Resources.SubOnScreenKeyboard)
        {
            ScriptButtonType bt = new ScriptButtonType();
            bt.ID = "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}";
            ButtonType = bt;

            ScriptCommand com = new ScriptCommand();
            com.ID = "{0AC41869-EE0D-4565-BE72-5A485E7E75CE}";
            // false.ToString() stores the text "False", because command property values are kept
            // as strings.
            com.CommandProperties.Add(new PropertyClass("SendText", false.ToString()));
            Commands.Add(com);
        }
    }
}
