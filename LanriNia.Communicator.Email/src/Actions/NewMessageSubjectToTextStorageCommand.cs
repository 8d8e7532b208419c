/*
 * Fills the active message window with the subject of the message being composed. The subject
 * variable is synced before the copy, and with no active message window nothing happens.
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
    internal class NewMessageSubjectToTextStorageCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{B152941F-0F42-496f-BCC0-8AE845CCD8B0}";

        internal NewMessageSubjectToTextStorageCommand() : base(NewMessageSubjectToTextStorageCommand.CommandID, Resources.NewMessageSubjectToTextStorageCommandName, Resources.NewMessageSubjectToTextStorageCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var mw = this.Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            if (mw != null)
            {
                // sync the text storage object from the email document
                foreach(var v in this.Plugin.Variables)
                {
                    // The variable is matched by its ID, the same one the outbox command uses for
                    // the subject variable.
                    if (v.ID == "{67E7694A-C18E-484b-9126-74AB03CE266F}")
                    {
                        NewMessageSubjectVariable nmsv = v as NewMessageSubjectVariable;

                        nmsv.SyncFromVariable();
                    }
                }
                // copy text information into the subject editor window
                mw.Text = this.Document.CurrentNewMessage.Subject;
            }
        }
    }
}
