/*
 * A command that sends the message currently being composed. It first pulls the latest text and
 * recipient from two plugin variables, found by fixed identifiers, into the message. Then it moves
 * the new message to the outbox and sends the outbox. It has no dialog and ignores its properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class SendNewMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{B1E0D194-3350-4a39-96E4-81FC06B62978}";

        public SendNewMessageCommand()
            : base(CommandID, Resources.SendNewMessageCommandName, Resources.SendNewMessageCommandDescription, Resources.MainGroupName, Resources.NewMessageCommandSubGroupName)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // Synchronize new message text and recipient variables
            NewMessageTextVariable newMessageTextVariable = (NewMessageTextVariable)Plugin.GetVariableByID("{848FB257-3CA7-420b-8237-C83221EE8DA9}");
            // Syncing happens before the move so the message carries the text currently held in
            // the variable.
            newMessageTextVariable.SyncFromVariable();

            NewMessageRecipientVariable newMessageRecipientVariable = (NewMessageRecipientVariable)Plugin.GetVariableByID("{C46A75E5-1B41-406b-AAD3-3924C52D3A49}");
            // The recipient is synced in the same way, and both syncs must finish before the
            // message is moved.
            newMessageRecipientVariable.SyncFromVariable();
                                   
            Document.TextMessageHandler.MoveNewMessageToOutbox();

            // Sending the whole outbox sends this message together with anything already queued
            // there.
            Document.TextMessageHandler.SendOutbox();
        }
    }
}
