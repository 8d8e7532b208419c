/*
 * Copies the text of the active message window into the new-message body variable and syncs it,
 * following the same steps as the subject version but with the body variable's ID.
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
    internal class NewMessageTextFromTextStorageCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{D53CFADF-6083-4e5c-9E30-42BDE9ADAFAC}";

        public NewMessageTextFromTextStorageCommand() : base(NewMessageTextFromTextStorageCommand.CommandID, Resources.NewMessageTextFromTextStorageCommandName, Resources.NewMessageTextFromTextStorageCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // As in the subject version, nothing is done when there is no active window.
            var w = this.Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            if (w == null)
                return;
            var s = w.Text;
            // Every variable carrying the body variable's ID gets the window text.
            foreach(var v in this.Plugin.Variables)
            {
                if (v.ID == "{EFDE4685-27B4-407a-A7D8-E1037C4D309B}")
                {
                    NewMessageTextVariable nmtv = v as NewMessageTextVariable;

                    // Setting the value before syncing means the sync works from the text just
                    // taken from the window.
                    nmtv.SetValue(s, true);
                    nmtv.SyncFromVariable();
                }
            }
        }
    }
}
