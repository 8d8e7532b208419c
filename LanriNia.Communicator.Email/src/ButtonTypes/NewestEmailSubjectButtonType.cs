/*
 * Shows the subject of the message at position 0 of the inbox as button text. When the document
 * reports FolderContentChanged, every button of this type is refreshed and redrawn. The setup view
 * shows the type's name as a fixed label.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine;


namespace LanriNia.Communicator.Email.ButtonTypes
{
    class NewestEmailSubjectButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{A8918949-DB07-46FE-889F-1155804656B1}";

        public NewestEmailSubjectButtonType(EmailDocument document) :
            base(ButtonTypeID, Resources.NewestEmailSubjectButtonTypeName, Resources.NewestEmailSubjectButtonTypeDescription,
            Resources.ButtonTypeGroupName, Resources.NewestEmailButtonTypeSubGroupName)
        {
            Document = document;
            Document.FolderContentChanged += DocumentOnFolderContentChanged;
        }

        /// <summary>
        /// The refresh is skipped when the plugin or its display document is not available.
        /// </summary>
        private void DocumentOnFolderContentChanged(object sender, EventArgs eventArgs)
        {
            if (Plugin == null || Plugin.DisplayDocument == null) return;
            Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // The update is skipped unless both the document and the display document exist.
            if (Document != null && Plugin.DisplayDocument != null)
            {

                DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
                // Index 0 of the inbox is taken as the newest message. When that lookup returns
                // null, the text is set to an empty string so an old subject does not stay on the
                // button.
                var message = Document.Folders.GetMessage(EmailEngine.FOLDER_TYPES.FT_INBOX, 0);
                if (message != null) button.TextObject.Text = message.Subject;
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
                // Locking the normal text keeps the type name in the setup view rather than a live
                // subject.
                button.FixedSetupViewText = Name;

            }
        }
    }
}
