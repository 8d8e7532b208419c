/*
 * Each update after a selection looks up the button by ID, uses its list index to fetch the
 * explored folder's message, and writes that message's subject and unread state to the button, so
 * list buttons with different indexes show different messages.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes.EmailFolder
{
    /// <summary>
    /// Shows the subject of the message at this button's list position, in bold while the message
    /// is unread.
    /// </summary>
    class EmailFolderSubjectButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{B48C8EF8-BB9D-4881-9C66-4EFE30EBF18B}";

        public EmailFolderSubjectButtonType(EmailDocument document) :
            base(document, ButtonTypeID, Resources.EmailFolderSubjectButtonTypeName, Resources.EmailFolderSubjectButtonTypeDescription,
            Resources.ButtonTypeGroupName, Resources.EmailFolderSubjectButtonTypeSetupViewText)
        {

        }


        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The list index decides which message of the explored folder this button shows.
                int listIndex = button.ButtonType.ListIndex;
                var message = Document.GetExploredFolderItemMessage(listIndex);

                // With no message, only the text is cleared; the bold setting stays as the last
                // update left it.
                if (message == null)
                    button.TextObject.Text = string.Empty;
                else
                {
                    button.TextObject.Text = message.Subject;
                    // Bold is set on every update, so it turns off once the message is no longer
                    // unread.
                    button.TextFont.Bold = message.Unread;
                }
            }
        }


    }
}
