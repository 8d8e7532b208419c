/*
 * Saves the message being composed. It first syncs the body text and the recipient from their
 * plugin variables, which are looked up by ID and cast to their variable types.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    /*
     * Saves the new message with text and recepient
     */
    internal class SaveNewMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{EDF5E0C8-025B-4f96-9EFE-0B9F2342A7DC}";

        public SaveNewMessageCommand() :
            base(CommandID, Properties.Resources.SaveNewMessageCommandName,
                            Properties.Resources.SaveNewMessageCommandDescription,
                            Properties.Resources.MainGroupName, 
                            Properties.Resources.NewMessageCommandSubGroupName)
        { 
        }

        public override void Execute(List<IProperty> properties)
        {
            /* Get message body text correct */
            ((NewMessageTextVariable)Plugin.GetVariableByID("{848FB257-3CA7-420b-8237-C83221EE8DA9}")).SyncFromVariable();

            /* Get message recipent correct */
            ((NewMessageRecipientVariable)Plugin.GetVariableByID("{C46A75E5-1B41-406b-AAD3-3924C52D3A49}")).SyncFromVariable();

            /* Save new message */
            Document.TextMessageHandler.SaveNewMessage();
           
        }
       
    }
}
