/*
 * Defines the ready-made write button template. Its constructor adds one script command that
 * targets WriteCommand by CommandID and stores only the content setting, ButtonText, as an integer
 * string, so such a button writes its own text.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.MessageWindow.Dialogs;

namespace LanriNia.Communicator.MessageWindow
{
    internal class WriteTemplate : PluginButtonTemplate 
    {
        internal WriteTemplate()
            : base(MessageWindowResource.WriteTemplateName, MessageWindowResource.WriteTemplateDescription, MessageWindowResource.SubWriting)
        {
			ScriptCommand command = new ScriptCommand();
			command.ID = WriteCommand.CommandID;
			command.CommandProperties.Add(new PropertyClass(WriteCommand.WriteTextContentProperty, ((int)WriteCommand.WriteTextContent.ButtonText).ToString()));
			this.Commands.Add(command);            
        }
    }
}
