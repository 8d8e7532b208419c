/*
 * Starts a new message in the email document, using a creation mode (blank, forward, reply,
 * reply-all, from drafts or from sent) stored as an integer property. ShowDialog lets the user
 * pick the mode, Execute passes it to the document, and GetDetails turns it into resource text.
 * Each method falls back to the blank mode when the property is missing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class CreateNewMessageCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{971E0873-82BC-4875-A5C6-A1E4D4369B16}";

        /// <summary>
        /// Property key whose value is an EmailDocument.CreateNewMessageOption, stored as its
        /// integer written as a string.
        /// </summary>
        public const string CreateNewMessageOptionName = "NewMessageOption";

        public CreateNewMessageCommand() : base(CreateNewMessageCommand.CommandID, Resources.CreateNewMessageCommandName, Resources.CreateNewMessageCommandDescription, Resources.CommandGroupName,Resources.GeneralCommandSubGroupName)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // A missing property makes this a blank new message, so a command saved without
            // settings still does something.
            EmailDocument.CreateNewMessageOption cnmo = (EmailDocument.CreateNewMessageOption) this.GetPropertyValue(properties, CreateNewMessageOptionName, (int)EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank);

            this.Document.CreateNewMessage(cnmo);
        }

        /// <summary>
        /// Preloads the dialog with the saved option. On OK the property list is cleared and
        /// refilled with only the chosen option, then the method returns true; on cancel it returns
        /// false and keeps the old list.
        /// </summary>
        public override bool  ShowDialog(List<IProperty> properties)
        {
            var frm = new CreateNewMessageDialog();
            frm.DialogText = this.Name;

            // set the dialog values
            frm.Option = (EmailDocument.CreateNewMessageOption)this.GetPropertyValue(properties, CreateNewMessageOptionName, (int)EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank);

            // display the dialog
            DialogResult dr = frm.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // update with dialog values
                properties.Clear();
                properties.Add(new PropertyClass(CreateNewMessageOptionName, ((int)frm.Option).ToString()));

                return true;
            }
            else
            {
                // cancel
                return false;
            }
        }

        /// <summary>
        /// Maps each of the six known options to its resource description; any other integer gives
        /// an empty string.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            var pv = this.GetPropertyValue(properties, CreateNewMessageOptionName, (int)EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank);

            switch ((EmailDocument.CreateNewMessageOption)pv)
            {
                case EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank:
                    return Resources.CreateNewMessageCommandDetailAsBlank;
                case EmailDocument.CreateNewMessageOption.CreateNewMessageAsForward:
                    return Resources.CreateNewMessageCommandDetailAsForward;
                case EmailDocument.CreateNewMessageOption.CreateNewMessageAsReply:
                    return Resources.CreateNewMessageCommandDetailAsReply;
                case EmailDocument.CreateNewMessageOption.CreateNewMessageAsReplyAll:
                    return Resources.CreateNewMessageCommandDetailAsReplyAll;
                case EmailDocument.CreateNewMessageOption.CreateNewMessageFromDrafts:
                    return Resources.CreateNewMessageCommandDetailFromDrafts;
                case EmailDocument.CreateNewMessageOption.CreateNewMessageFromSent:
                    return Resources.CreateNewMessageCommandDetailFromSent;
                default:
                    return string.Empty;
            }
        }
    }
}
