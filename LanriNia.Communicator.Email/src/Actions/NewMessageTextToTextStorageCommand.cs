/*
 * Fills the active message window with the body text of the message being composed. The body
 * variable is synced first, and with no active message window the command does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class NewMessageTextToTextStorageCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{6F60586B-F003-415f-9032-989A7444D601}";

        internal NewMessageTextToTextStorageCommand() : base(NewMessageTextToTextStorageCommand.CommandID, Resources.NewMessageTextToTextStorageCommandName, Resources.NewMessageTextToTextStorageCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var mw = this.Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            if (mw != null)
            {
                // sync the text storage object from the email document
                foreach (var v in this.Plugin.Variables)
                {
                    // The match uses the same body variable ID that the outbox command syncs
                    // before moving a message.
                    if (v.ID == "{EFDE4685-27B4-407a-A7D8-E1037C4D309B}")
                    {
                        NewMessageTextVariable nmtv = v as NewMessageTextVariable;

                        nmtv.SyncFromVariable();
                    }
                }
                // copy text information into the body text editor window
                mw.Text = this.Document.CurrentNewMessage.BodyText;
            }
        }
    }
}
