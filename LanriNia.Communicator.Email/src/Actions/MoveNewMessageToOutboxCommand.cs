/*
 * Moves the message being composed to the outbox. It first syncs the new-message subject and body
 * variables, looked up by their IDs, and only then asks the document to move the message.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using EE = LanriNia.Communicator.EmailEngine;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class MoveNewMessageToOutboxCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{95BFBDCE-7177-4817-81E0-7F23C7A96440}";

        public MoveNewMessageToOutboxCommand() : base(MoveNewMessageToOutboxCommand.CommandID, Resources.MoveNewMessageToOutboxCommandName, Resources.MoveNewMessageToOutboxCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // Both variables are synced before the move, so whatever their syncs carry is in place
            // when MoveNewMessageToOutbox runs; moving first would skip that step.
            NewMessageSubjectVariable nmsv = (NewMessageSubjectVariable)Plugin.GetVariableByID("{67E7694A-C18E-484b-9126-74AB03CE266F}");
            nmsv.SyncFromVariable();
            NewMessageTextVariable nmtv = (NewMessageTextVariable)Plugin.GetVariableByID("{EFDE4685-27B4-407a-A7D8-E1037C4D309B}");
            nmtv.SyncFromVariable();

            Document.MoveNewMessageToOutbox();
        }
    }
}
