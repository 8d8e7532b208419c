/*
 * Shows the sender's contact picture on one slot of an email-folder list. When an update follows a
 * selection, the display button is looked up by ID. Its list position picks a message from the
 * folder being explored through the document. The contacts store then supplies the picture for
 * that message's sender address. A slot with no message gets an empty picture name, so it shows
 * nothing.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginUtilities;


namespace LanriNia.Communicator.Email.ButtonTypes.EmailFolder
{
    class EmailFolderSenderPictureButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{29559036-0BDD-4dd6-AB96-E2072AE106C2}";

        public EmailFolderSenderPictureButtonType(EmailDocument document) :
            base(document, ButtonTypeID, Resources.EmailFolderSenderPictureButtonTypeName, Resources.EmailFolderSenderPictureButtonTypeDescription,
            Resources.ButtonTypeGroupName, Resources.EmailFolderSenderButtonTypeSetupViewText)
        {
        }

        /// <summary>
        /// Runs after the base type handles a selection. The passed properties are not read;
        /// everything comes from the button and the document.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The list index is the slot's position among buttons of this type, and the
                // document turns it into a message from the explored folder.
                int listIndex = button.ButtonType.ListIndex;
                var message = Document.GetExploredFolderItemMessage(listIndex);

                // A null message means no mail sits at this position (for example, a folder
                // shorter than the list), so the picture is cleared instead of keeping an old
                // sender's face.
                if (message == null)
                    button.PictureFileName = string.Empty;
                else
                    button.PictureFileName = Document.ContactsDocument.Contacts.GetContactPicture(message.FromAddr);
             
            }

        }

    }
}
