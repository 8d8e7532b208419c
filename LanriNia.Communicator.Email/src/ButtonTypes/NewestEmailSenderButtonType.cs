/*
 * Shows the sender of the message at position 0 of the inbox as button text. A
 * FolderContentChanged event from the document refreshes and redraws every button of this type.
 * The setup view shows the type's name as a fixed label instead of a sender.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.ButtonTypes
{
    class NewestEmailSenderButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{54E496A7-6A58-413C-AEEA-86EFA211E55E}";

        public NewestEmailSenderButtonType(EmailDocument document) :
            base(ButtonTypeID, Resources.NewestEmailSenderButtonTypeName, Resources.NewestEmailSenderButtonTypeDescription,
            Resources.ButtonTypeGroupName, Resources.NewestEmailButtonTypeSubGroupName)
        {
            Document = document;
            Document.FolderContentChanged += DocumentOnFolderContentChanged;
        }

        /// <summary>
        /// No refresh is attempted while no plugin or display document is attached.
        /// </summary>
        private void DocumentOnFolderContentChanged(object sender, EventArgs eventArgs)
        {
            if (Plugin == null || Plugin.DisplayDocument == null) return;
            Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // Nothing is written unless both the document and the display document exist.
            if (Document != null && Plugin.DisplayDocument != null)
            {

                DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
                // The inbox message at index 0 is the one this type presents as the newest. An
                // empty inbox returns null, and the text is then cleared.
                var message = Document.Folders.GetMessage(EmailEngine.FOLDER_TYPES.FT_INBOX, 0);
                if (message != null) button.TextObject.Text = message.From;
                else
                {
                    button.TextObject.Text = "";
                }
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                // Setup view shows the type's Name, locked so the live sender text does not
                // replace it.
                button.FixedSetupViewText = Name;

            }
        }
    }
}
