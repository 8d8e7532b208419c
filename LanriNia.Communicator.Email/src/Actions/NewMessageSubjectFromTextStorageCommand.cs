/*
 * Copies the text of the active message window into the new-message subject variable and then
 * syncs that variable. With no active message window the command does nothing.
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
    internal class NewMessageSubjectFromTextStorageCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{100EEEB6-295F-4871-ADBA-8E0FC3B70531}";

        public NewMessageSubjectFromTextStorageCommand() : base(NewMessageSubjectFromTextStorageCommand.CommandID, Resources.NewMessageSubjectFromTextStorageCommandName, Resources.NewMessageSubjectFromTextStorageCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var mw = this.Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            if (mw != null)
            {
                // sync the text storage object from the message window
                string s = mw.Text;

                // Every variable with the subject variable's ID is updated, so the loop does not
                // stop at the first match.
                foreach (var v in this.Plugin.Variables)
                {
                    if (v.ID == "{67E7694A-C18E-484b-9126-74AB03CE266F}")
                    {
                        NewMessageSubjectVariable nmsv = v as NewMessageSubjectVariable;

                        // The window text is set on the variable first, and the sync follows, so
                        // the sync works from the new value.
                        nmsv.SetValue(s, true);
                        nmsv.SyncFromVariable();
                    }
                }
            }
        }
    }
}
