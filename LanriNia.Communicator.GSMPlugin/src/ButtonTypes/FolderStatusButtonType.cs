/*
 * Shows, on a button tied to a position in the explored message folder, whether the message at
 * that position has been read, as a picture or as short text. The constructor subscribes to four
 * text message handler events. Each handler asks the document to refresh every button of this
 * type. UpdateButtonAfterSelection then fills one button from the message at that button's list
 * index, using two plugin properties to choose between text and picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using Size = System.Drawing.Size;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    class FolderStatusButtonType : FolderItemButtonType
    {
        public const string ButtonTypeID = "{9665E047-CA1A-4edd-907D-9C6DECA8B8DF}";

        /// <summary>
        /// Temporary picture files are built from embedded resources on the first update. They are
        /// then reused by every button of this type for the life of the object.
        /// </summary>
        private TempFile _readPicture;
        private TempFile _unreadPicture;
        private readonly TextMessageHandler _textMessageHandler;

        public FolderStatusButtonType(GSMDocument document)
            : base(document,
                 ButtonTypeID, Properties.Resources.EmailFolderStatusButtonTypeName,
                Properties.Resources.EmailFolderStatusButtonTypeDescription,
                Properties.Resources.MainGroupName, Properties.Resources.EmailFolderStatusButtonTypeSetupViewText)
        {
            Document = document;

            _textMessageHandler = Document.TextMessageHandler;
            // The four handlers below are identical: each refreshes every button with this type ID
            // through the document, so any folder, selection or scroll change redraws the whole
            // set.
            _textMessageHandler.FolderSelected += DocumentFolderSelected;
            _textMessageHandler.FolderContentChanged += DocumentFolderContentChanged;
            _textMessageHandler.MessageSelected += DocumentMessageSelected;
            _textMessageHandler.FolderScrolled += DocumentFolderScrolled;
        }

        private void DocumentFolderScrolled()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        private void DocumentMessageSelected()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        private void DocumentFolderContentChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        private void DocumentFolderSelected()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // The pictures are created lazily here rather than in the constructor. Once set they
            // are never replaced, so their paths stay the same across later calls.
            if (_readPicture == null)
            {
                _readPicture = new TempFile(Properties.Resources.read, "Read.wmf");
            }

            if (_unreadPicture == null)
            {
                _unreadPicture = new TempFile(Properties.Resources.unread, "Unread.wmf");
            }

            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The button type's list index is the folder position this button shows, so
                // buttons with different indices show different messages.
                int index = button.ButtonType.ListIndex;

                ISMSMessage message = _textMessageHandler.GetExploredFolderItemMessage(index);
                // When there is no message at this index, only the picture is cleared and the
                // method stops; the button text keeps whatever it had.
                if (message == null)
                {
                    button.PictureFileName = string.Empty;

                    return;
                }

                // Properties
                bool showNewMessageText =
                    Convert.ToBoolean(
                        GetPluginPropertyValue("{A01FCD4B-6F58-4e06-8EB3-C8E5F3AA3E4E}",
                                               button));
                bool useTransparentButtons =
                    Convert.ToBoolean(
                        GetPluginPropertyValue("{28F6E603-7A0D-4032-825A-C2B88CB715A6}",
                                               button));

                // Reset text and picture objects
                button.TextObject.Text = string.Empty;
                button.PictureFileName = string.Empty;

                // Handle unread message
                if (!message.IsRead)
                {
                    if (showNewMessageText)
                    {
                        button.TextObject.Text = Properties.Resources.NEW_MESSAGE_SHORT;
                    }
                    else
                    {
                        button.PictureFileName = _unreadPicture.Path;
                    }
                }
                else if (!useTransparentButtons)
                {
                    if (showNewMessageText)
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
