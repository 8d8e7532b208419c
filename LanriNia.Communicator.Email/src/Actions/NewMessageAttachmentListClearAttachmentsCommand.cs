/*
 * Removes all attachments from the message being composed. It reads no properties and hands the
 * whole job to the email document.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class NewMessageAttachmentListClearAttachmentsCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{4A7DE8A7-AB55-457e-918B-7079CF105759}";

        public NewMessageAttachmentListClearAttachmentsCommand() : base(NewMessageAttachmentListClearAttachmentsCommand.CommandID, Resources.NewMessageAttachmentListClearAttachmentsCommandName, Resources.NewMessageAttachmentListClearAttachmentsCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            this.Document.ClearAttachmentsFromNewMessage();
        }
    }
}
