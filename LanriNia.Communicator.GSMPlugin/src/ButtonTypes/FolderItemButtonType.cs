/*
 * Drives the per-row buttons of a scrolled message-folder list. Each concrete type fills one
 * aspect (row background, message text, received date, contact picture, contact name) for the
 * folder item at its button's list index. The abstract base supplies the selected-row colours,
 * asks the text message handler whether a row is the selected item, and sets a numbered setup-view
 * label. Every subclass subscribes to the same four handler events (folder selected, content
 * changed, message selected, folder scrolled). Each event asks the document to refresh every
 * button of that subclass's own type ID, and UpdateButtonAfterSelection then rereads the message
 * for each row.
 */
using System.Collections.Generic;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    /// <summary>
    /// Base for row buttons bound to a position in the explored folder. The list index of each
    /// button decides which folder item it shows, and selection highlighting is resolved here for
    /// all subclasses.
    /// </summary>
    internal abstract class FolderItemButtonType :
        SelectableListButtonTypeClass<GSMDocument>
    {
        /// <summary>
        /// Prefix for the setup-view label; UpdateButtonSetupView appends the 1-based row number to
        /// it.
        /// </summary>
        private readonly string _setupViewText;

        /// <summary>
        /// Every subclass passes the shared email folder subgroup here, so all row button types sit
        /// under one subgroup.
        /// </summary>
        public FolderItemButtonType(GSMDocument document, string id, string name, string description,
                                    string groupName, string setupViewText)
            : base(id, name, description, groupName, Resources.EmailFolderButtonTypeSubGroupName)
        {
            _setupViewText = setupViewText;
            Document = document;
            // A new list is created per instance, so adding the default command here leaves other
            // button types' default lists untouched.
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{735330AF-C959-485d-8014-EF694A39579B}");
        }

        /// <summary>
        /// Supplies the colours used when this row is the selected item. Both values come from
        /// plugin-level properties looked up for the button, not from the properties list passed
        /// in.
        /// </summary>
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes buttonAttributes = new ButtonAttributes();
            string selectedBgColorID = GetPluginPropertyValue("{F52662A1-4C01-4bf9-9014-216CA8F80A54}", button);
            string selectedFGColorID = GetPluginPropertyValue("{45D114A4-FED0-4bb6-8C62-A2190D824A90}", button);
            // Convert.ToInt32 on a string turns null into 0 and throws FormatException on
            // non-numeric text. A missing colour property therefore becomes colour 0, while a
            // malformed one propagates out of this method.
            buttonAttributes.BGColor = System.Convert.ToInt32(selectedBgColorID);
            buttonAttributes.FGColor = System.Convert.ToInt32(selectedFGColorID);

            return buttonAttributes;
        }

        /// <summary>
        /// Row highlighting is decided entirely by the text message handler from the list index, so
        /// the buttons keep no selection state of their own.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
            return Document.TextMessageHandler.IsSelectedFolderItemExploredFolder(buttonListIndex);
        }

        /// <summary>
        /// Locks the normal text and shows a fixed label numbered from 1. With prefix "Row", a
        /// button at ListIndex 0 shows "Row 1" and one at ListIndex 4 shows "Row 5".
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // A null lookup result is skipped without error.
            if (button != null)
            {
                button.LockNormalText = true;
                button.FixedSetupViewText = _setupViewText + " " + (button.ButtonType.ListIndex + 1);
            }
        }
    }

    /// <summary>
    /// Row background button with no content of its own. It is selectable only when a message
    /// exists at its row, so rows past the last message cannot be selected.
    /// </summary>
    internal class FolderBackgroundButtonType :
        FolderItemButtonType
    {
        public const string ButtonTypeID = "{EB261239-AA29-4656-AEE8-44608AA25B3E}";
        /// <summary>
        /// Taken from the document at construction. The events are subscribed on this handler, and
        /// the same handler supplies the row's message during updates.
        /// </summary>
        private readonly TextMessageHandler _textMessageHandler;

        public FolderBackgroundButtonType(GSMDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderBackgroundButtonTypeName, Resources.EmailFolderBackgroundButtonTypeDescription,
                   Resources.MainGroupName, Resources.EmailFolderBackgroundButtonTypeSetupViewText)
        {
            Document = document;
            _textMessageHandler = document.TextMessageHandler;
            // All four events refresh every button of this type, because scrolling, selecting or
            // changing content can each change which message sits at a given row.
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

        /// <summary>
        /// Runs per button after a refresh: it looks up the message at the button's list index and
        /// makes the button selectable only when one is found.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                Communicator.GSMContracts.ISMSMessage message = _textMessageHandler.GetExploredFolderItemMessage(buttonListIndex);
                // A null message marks a row with nothing to show.
                button.Selectable = (message != null);
            }
        }
    }

    /// <summary>
    /// Row button showing a shortened form of the message text, in bold while the message is
    /// unread.
    /// </summary>
    internal class FolderMessageButtonType :
        FolderItemButtonType
    {
        public const string ButtonTypeID = "{B7095808-99EF-47d6-BE56-18474CFA1FD0}";
        private readonly TextMessageHandler _textMessageHandler;

        public FolderMessageButtonType(GSMDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderMessageButtonTypeName, Resources.EmailFolderMessageButtonTypeDescription,
                   Resources.MainGroupName, Resources.EmailFolderMessageButtonTypeSetupViewText)
        {
            Document = document;
            _textMessageHandler = document.TextMessageHandler;
            // Same four subscriptions as the other row types, each refreshing all buttons with
            // this type ID.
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
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                Communicator.GSMContracts.ISMSMessage message = _textMessageHandler.GetExploredFolderItemMessage(buttonListIndex);
                // A row with no message gets empty text and returns early, so text from an earlier
                // scroll position does not linger.
                if (message == null)
                {
                    button.TextObject.Text = string.Empty;
                    return;
                }
                // The text is cut by Utils.CutToLastWordOrFirstSentence before display. Bold is
                // recomputed from IsRead on every refresh, so a message marked read loses its bold
                // on the next event.
                string text = Utils.CutToLastWordOrFirstSentence(message.Text);
                button.TextObject.Text = text;
                button.TextFont.Bold = !message.IsRead;
            }
        }
    }

    /// <summary>
    /// Row button showing the message timestamp formatted by Utils.FormatDateToLocaleStandards, in
    /// bold while unread.
    /// </summary>
    internal class FolderReceivedDateButtonType :
        FolderItemButtonType
    {
        public const string ButtonTypeID = "{18C055B9-27E2-4815-9004-E449805E626D}";
        private readonly TextMessageHandler _textMessageHandler;

        public FolderReceivedDateButtonType(GSMDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderReceivedDateButtonTypeName, Resources.EmailFolderReceivedDateButtonTypeDescription,
                   Resources.MainGroupName, Resources.EmailFolderReceivedDateButtonTypeSetupViewText)
        {
            Document = document;
            _textMessageHandler = document.TextMessageHandler;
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
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                Communicator.GSMContracts.ISMSMessage message = _textMessageHandler.GetExploredFolderItemMessage(buttonListIndex);
                if (message == null)
                {
                    button.TextObject.Text = string.Empty;
                    return;
                }
                // DateTime.MinValue is treated as "no timestamp" and shown as empty text rather
                // than a formatted minimum date.
                if (message.TimeStamp != System.DateTime.MinValue)
                {
                    button.TextObject.Text = Utils.FormatDateToLocaleStandards(message.TimeStamp);
                }
                else
                {
                    button.TextObject.Text = string.Empty;
                }
                // Bold still follows the unread state when the date is blank, so the row matches
                // the other columns of the same message.
                button.TextFont.Bold = !message.IsRead;
            }
        }
    }

    /// <summary>
    /// Row button showing the contact picture for the message's phone number.
    /// </summary>
    internal class FolderReceiverPictureButtonType :
        FolderItemButtonType
    {
        public const string ButtonTypeID = "{B15F0EFF-EFFC-4535-B6CC-7B57BAB80400}";
        private readonly TextMessageHandler _textMessageHandler;

        public FolderReceiverPictureButtonType(GSMDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderReceiverPictureButtonTypeName, Resources.EmailFolderReceiverPictureButtonTypeDescription,
                   Resources.MainGroupName, Resources.EmailFolderReceiverPictureButtonTypeSetupViewText)
        {
            Document = document;
            _textMessageHandler = document.TextMessageHandler;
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
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                Communicator.GSMContracts.ISMSMessage message = _textMessageHandler.GetExploredFolderItemMessage(buttonListIndex);
                if (message == null)
                {
                    // Clearing the picture file name blanks rows that hold no message.
                    button.PictureFileName = string.Empty;
                    return;
                }
                // The picture is looked up in the contacts document by the message's phone number,
                // and the result is assigned to the button unchanged.
                string picture = _textMessageHandler.TextMessagingContactsDocument.Contacts.GetContactPicture(message.PhoneNumber);
                button.PictureFileName = picture;
            }
        }
    }

    /// <summary>
    /// Row button naming the other party of a message, by contact name when known and otherwise by
    /// raw number.
    /// </summary>
    internal class FolderReceiversButtonType :
        FolderItemButtonType
    {
        public const string ButtonTypeID = "{9DEAB88D-515B-4e58-8410-AD65F69FF4E3}";

        private TextMessageHandler _textMessageHandler;

        public FolderReceiversButtonType(GSMDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderReceiversButtonTypeName, Resources.EmailFolderReceiversButtonTypeDescription,
                   Resources.MainGroupName, Resources.EmailFolderReceiversButtonTypeSetupViewText)
        {
            Document = document;
            _textMessageHandler = document.TextMessageHandler;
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
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                Communicator.GSMContracts.ISMSMessage message = _textMessageHandler.GetExploredFolderItemMessage(buttonListIndex);
                if (message != null)
                {
                    Contact contact = _textMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByPhoneNumber(message.PhoneNumber);
                    // Falls back to the phone number when no contact matches. A number not in the
                    // contacts shows as the number itself instead of a blank.
                    string name = contact != null ? contact.Name : message.PhoneNumber;
                    button.TextObject.Text = name;
                    button.TextFont.Bold = !message.IsRead;
                }
                else
                {
                    // Rows without a message get empty text.
                    button.TextObject.Text = string.Empty;
                }
            }
        }
    }
}
