/*
 * Shows a read/unread marker on one slot of an email-folder list, as short text or as a picture.
 * Two embedded pictures are written to temporary files the first time an update runs and are
 * reused afterwards. For each update, the slot's list index picks a message from the explored
 * folder. Two plugin properties read from the button decide between text and picture. Every update
 * clears both text and picture before setting one of them, so each slot ends up showing at most
 * one marker.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes.EmailFolder
{
    class EmailFolderStatusButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{26B38D3A-F434-43a7-AF5E-E8076F218DF6}";

        
        /// <summary>
        /// Temp files holding the embedded pictures, created on the first update and kept for the
        /// life of this type so their paths stay valid for the display.
        /// </summary>
        private TempFile _readPicture;
        private TempFile _unreadPicture;

        public EmailFolderStatusButtonType(EmailDocument document) :
            base(document, ButtonTypeID, Resources.EmailFolderStatusButtonTypeName, Resources.EmailFolderStatusButtonTypeDescription,
            Resources.ButtonTypeGroupName, Resources.EmailFolderStatusButtonTypeSetupViewText)
        {
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // Lazy creation means no temp file is written until a button of this type is first
            // updated.
            if (_readPicture == null)
            {
                _readPicture = new TempFile(Resources.read, "Read.wmf");
            }
            if (_unreadPicture == null)
            {
                _unreadPicture = new TempFile(Resources.unread, "Read.wmf");
            }

            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int listIndex = button.ButtonType.ListIndex;
                var message = Document.GetExploredFolderItemMessage(listIndex);

                // Both options are stored as plugin properties keyed by GUID and converted with
                // Convert.ToBoolean. A value such as "True" gives true.
                bool showTextForNewMessage = Convert.ToBoolean(GetPluginPropertyValue("{2866E2EE-BC42-4bb1-B8A9-AFE9612628E0}", button));
                bool showPictureForSeenMessages = Convert.ToBoolean(GetPluginPropertyValue("{1978632D-5A9E-43c7-B9A5-B5D527CA8E66}", button));

                // Clearing first makes the null-message return and the branches that set nothing
                // leave a blank slot.
                button.TextObject.Text = string.Empty;
                button.PictureFileName = string.Empty;
                if (message == null) return;

                // Unread: when the text option is on, the short new-message text is shown;
                // otherwise the unread picture is shown.
                if (message.Unread)
                {
                    
                    if (showTextForNewMessage)
                    {
                        button.TextObject.Text = Resources.NEW_MESSAGE_SHORT;
                    }
                    else
                    {
                        button.PictureFileName = _unreadPicture.Path;
                    }
                }
                else if (!showPictureForSeenMessages)
                {
                    
                    // With the text option on, a read message shows empty text. Only with it off
                    // does the read picture appear.
                    if (showTextForNewMessage)
                    {
                        button.TextObject.Text = string.Empty;
                    }
                    else
                    {
                        button.PictureFileName = _readPicture.Path;
                    }
                }
            }
        }

    }


}
