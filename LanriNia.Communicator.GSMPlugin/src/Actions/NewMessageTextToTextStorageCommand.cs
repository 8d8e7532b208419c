using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    /*
     * Saves the new message body text in textstorage
     */
    internal class NewMessageTextToTextStorageCommand : PluginCommandClass<GSMDocument>
    {
        /// <summary>
        /// Fixed identifier for this command; changing it breaks buttons already set up with it.
        /// </summary>
        public const string CommandID = "{BCACF1AC-16BD-4e51-AECD-7612C55D0F91}";

        internal NewMessageTextToTextStorageCommand()
            : base(CommandID, Properties.Resources.NewMessageTextToTextStorageCommandName,
                              Properties.Resources.NewMessageTextToTextStorageCommandDescription,
                              Properties.Resources.MainGroupName, 
                              Properties.Resources.NewMessageCommandSubGroupName)
        { 
        }

        public override void Execute(List<IProperty> properties)
        {
       
            VSCommunicatorLib.IMessageWindow window = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;

            if (window != null)
            {
                // Save the Body text of the new message in a variable, that can be saved in the textstorage
                foreach (PluginVariableClass pluginVariable in Plugin.Variables)
                {
                   // Same variable ID as in NewMessageTextFromTextStorageCommand and
                   // SaveNewMessageCommand.
                   if (pluginVariable.ID == "{848FB257-3CA7-420b-8237-C83221EE8DA9}")
                    {
                        NewMessageTextVariable var = pluginVariable as  NewMessageTextVariable;
                        // A variable with this ID but of another type is skipped.
                        if (var != null)
                        {
                        // Syncing comes before reading BodyText below, so the window gets the
                        // current text.
                        var.SyncFromVariable();
                        
                        }
                    }
                }

                // Set the Communicator's text window with the new message Body text
                window.Text = Document.TextMessageHandler .CurrentNewMessage.BodyText;
            }
        }
    }
}
