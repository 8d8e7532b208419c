/*
 * Shows a date for one slot of an email-folder list. After a selection, the display button's list
 * index picks a message from the explored folder through the document. The message's received date
 * is formatted by the shared utility into the button text. Unread messages show that text in bold.
 * A slot with no message gets empty text.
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
    class EmailFolderSentDateButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{9207FE89-DE43-400a-BC6C-1BB72BAC7A92}";


        public EmailFolderSentDateButtonType(EmailDocument document) :
            base(document, ButtonTypeID, Resources.EmailFolderSentDateButtonTypeName, Resources.EmailFolderSentDateButtonTypeDescription,
            Resources.ButtonTypeGroupName, Resources.EmailFolderSentDateButtonTypeSetupViewText)
        {

        }


        /// <summary>
        /// Reads no button properties; the text depends only on which message the slot's list index
        /// maps to.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int listIndex = button.ButtonType.ListIndex;
                var message = Document.GetExploredFolderItemMessage(listIndex);

                // An empty slot gets empty text so a previously shown date does not linger after
                // the folder shrinks.
                if (message == null)
                    button.TextObject.Text = string.Empty;
                else
                {
                    // The text is taken from ReceivedDate, and display formatting is left to
                    // Utils.FormatDateToDisplay.
                    var date = message.ReceivedDate;
                    button.TextObject.Text = Utils.FormatDateToDisplay(date);
                    // Bold tracks the unread flag each time, so marking a message read un-bolds it
                    // on the next update.
                    button.TextFont.Bold = message.Unread;
                }
            }
        }

    }
}
