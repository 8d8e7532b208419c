/*
 * Renders messages of the explored email folder on list buttons and shows the folder's scroll
 * position. An abstract base subscribes each list button type to the document's MessageSelected
 * and FolderScrolled events and supplies the selected-row colours and selection test. Each
 * subclass fills one field per button from GetExploredFolderItemMessage at the button's list
 * index, and a null message for a slot blanks that field. A separate scroll status type computes a
 * visible-range text from the folder's count, offset and page capacity.
 */
using System.Collections.Generic;
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Actions;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.ButtonTypes.EmailFolder
{
    /// <summary>
    /// This is the base class for all email folder button types that show messages in the folder list on a button.
    /// </summary>
    abstract class EmailFolderItemButtonType : SelectableListButtonTypeClass<EmailDocument>
    {
        /// <summary>
        /// Kept so the shared RefreshButton handler refreshes the concrete subclass's buttons,
        /// since each subclass passes its own ID.
        /// </summary>
        string _buttonTypeID;
        
        /// <summary>
        /// Prefix of the numbered setup-view label; it is protected so subclasses can read it.
        /// </summary>
        protected string _setupViewText;

        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderItemButtonType(EmailDocument document, string id, string name, string description, string groupName, string setupViewText)
            : base(id, name, description, groupName, Resources.EmailFolderButtonTypeSubGroupName)
        {
            _setupViewText = setupViewText;
            this._buttonTypeID = id;

            // set default command
            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add("{A5088425-22E7-44b9-AD6B-E0A37585BF5B}");

            this.Document = document;
            // Selecting a message changes which row is highlighted, and scrolling changes which
            // message each list index maps to, so both events refresh every button of the
            // subclass's type.
            this.Document.MessageSelected += this.RefreshButton;
            this.Document.FolderScrolled += this.RefreshButton;
        }

        /// <summary>
        /// Colours for the selected row come from two plugin properties read for this button and
        /// parsed with Convert.ToInt32. A null value gives 0, and a non-numeric value throws
        /// FormatException.
        /// </summary>
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes attributes = new ButtonAttributes();
            string bgColorStr = this.GetPluginPropertyValue("{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}", button);
            string fgColorStr = this.GetPluginPropertyValue("{C35B5667-0E74-4490-98F2-E76FBDD7B767}", button);

            attributes.BGColor = Convert.ToInt32(bgColorStr);
            attributes.FGColor = Convert.ToInt32(fgColorStr);

            return attributes;
        }

        /// <summary>
        /// A row counts as selected when the document's IsSelectedFolderItemExploredFolder returns
        /// true for its list index.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
            return this.Document.IsSelectedFolderItemExploredFolder(buttonListIndex);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.LockNormalText = true;
                // The label is numbered from one: ListIndex 2 gives the setup text followed by "
                // 3".
                button.FixedSetupViewText = _setupViewText + " " + (button.ButtonType.ListIndex + 1);
            }
        }

        private void RefreshButton(object sender, EventArgs e)
        {
            this.Plugin.RefreshButton(this._buttonTypeID);
        }
     }

    /// <summary>
    /// This class implements the email attachment button type.
    /// </summary>
    class EmailFolderAttachmentButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{4E8D6C51-8368-4ab4-A7A1-7C13946717FE}";

        /// <summary>
        /// Built on first use from the attachment resource, then kept in the field so one TempFile
        /// serves every button of this type.
        /// </summary>
        TempFile _attachmentPictureFile;

        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderAttachmentButtonType(EmailDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderAttachmentButtonTypeName, Resources.EmailFolderAttachmentButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderAttachmentButtonTypeSetupViewText)
        {
            this.Document = document;
            this.Document.MessageSelected += this.RefreshButton;
            this.Document.FolderScrolled += this.RefreshButton;
        }

        /// <summary>
        /// Shows the icon only when the slot has a message whose AttachmentsOnlyCount is above 0.
        /// An empty slot or a message without attachments clears the picture.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            if (this._attachmentPictureFile == null)
            {
                this._attachmentPictureFile = new TempFile(Resources.attachment, "Attachment.wmf");
            }

            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                LanriNia.Communicator.EmailEngine.SelectedMessage message = this.Document.GetExploredFolderItemMessage(buttonListIndex);

                // update 
                if (message == null || message.AttachmentsOnlyCount == 0)
                {
                    button.PictureFileName = string.Empty;
                }
                else
                {
                    // Every button with attachments points at the same file path rather than its
                    // own copy.
                    button.PictureFileName = this._attachmentPictureFile.Path;
                }
            }
        }

        private void RefreshButton(object sender, EventArgs e)
        {
            this.Plugin.RefreshButton(ButtonTypeID);
        }
    }

    /// <summary>
    /// This class implements the email button type which serves as an email folder item background.
    /// </summary>
    class EmailFolderBackgroundButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{962C6749-77A1-4b9f-A552-455C16E93268}";

        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderBackgroundButtonType(EmailDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderBackgroundButtonTypeName, Resources.EmailFolderBackgroundButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderBackgroundButtonTypeSetupViewText)
        {
        }

        /// <summary>
        /// Controls only whether a row can be selected, based on whether a message exists at this
        /// list index.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                LanriNia.Communicator.EmailEngine.SelectedMessage message = this.Document.GetExploredFolderItemMessage(buttonListIndex);

                // update 
                button.Selectable = message != null;
            }
        }
    }

    /// <summary>
    /// This class implements the email message button type.
    /// </summary>
    class EmailFolderMessageButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{FFCD286D-122D-4f22-AB77-EA758D3AED92}";

        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderMessageButtonType(EmailDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderMessageButtonTypeName, Resources.EmailFolderMessageButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderMessageButtonTypeSetupViewText)
        {
        }

        /// <summary>
        /// Shows a shortened preview of the plain body text, or empty text for a slot without a
        /// message.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;                
                LanriNia.Communicator.EmailEngine.SelectedMessage message = this.Document.GetExploredFolderItemMessage(buttonListIndex);
            
                // update 
                if (message == null)
                {
                    button.TextObject.Text = string.Empty;
                }
                else
                {                                        
                    // Utils.CutToLastWordOrFirstSentence decides where the preview ends, so long
                    // bodies fit the button.
                    string text = Utils.CutToLastWordOrFirstSentence(message.PlainBodyText);

                    button.TextObject.Text = text;
                    // Bold is assigned from Unread on every refresh, so a message read since the
                    // last refresh loses its bold.
                    button.TextFont.Bold = message.Unread;
                }
            }
        }
    }

    /// <summary>
    /// This class implements the email received date button type.
    /// </summary>
    class EmailFolderReceivedDateButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{D9870A9E-625A-40a3-848E-EF1208CCFDEF}";

        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderReceivedDateButtonType(EmailDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderReceivedDateButtonTypeName, Resources.EmailFolderReceivedDateButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderReceivedDateButtonTypeSetupViewText)
        {
        }

        /// <summary>
        /// Shows the received date in the form produced by Utils.FormatDateToDisplay, in bold while
        /// the message is unread.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                LanriNia.Communicator.EmailEngine.SelectedMessage message = this.Document.GetExploredFolderItemMessage(buttonListIndex);

                // update 
                if (message == null)
                {
                    button.TextObject.Text = string.Empty;
                }
                else
                {
                    button.TextObject.Text = Utils.FormatDateToDisplay(message.ReceivedDate);
                    button.TextFont.Bold = message.Unread;
                }
            }
        }
    }

    /// <summary>
    /// This class implements the email receiver picture button type.
    /// </summary>
    class EmailFolderReceiverPictureButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{BF4F16BE-0916-4e2e-B1D4-0BD463120A26}";

        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderReceiverPictureButtonType(EmailDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderReceiverPictureButtonTypeName, Resources.EmailFolderReceiverPictureButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderReceiverPictureButtonTypeSetupViewText)
        {
        }

        /// <summary>
        /// Shows the picture of the message's main receiver, or no picture for an empty slot.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                LanriNia.Communicator.EmailEngine.SelectedMessage message = this.Document.GetExploredFolderItemMessage(buttonListIndex);

                // update 
                if (message == null)
                {
                    button.PictureFileName = string.Empty;
                }
                else
                {
                    // The picture is looked up in the contact collection by the address from
                    // GetMainReceiverAddress.
                    button.PictureFileName = this.Document.ContactsDocument.Contacts.GetContactPicture(message.GetMainReceiverAddress());
                }
            }
        }
    }

    /// <summary>
    /// This class implements the email receiver button type.
    /// </summary>
    class EmailFolderReceiversButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{6F68A32C-EAA4-4ec3-85A7-6B2C7BB26620}";

        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderReceiversButtonType(EmailDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderReceiversButtonTypeName, Resources.EmailFolderReceiversButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderReceiversButtonTypeSetupViewText)
        {
        }

        /// <summary>
        /// Shows the message's recipients as text, in bold while the message is unread.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                LanriNia.Communicator.EmailEngine.SelectedMessage message = this.Document.GetExploredFolderItemMessage(buttonListIndex);

                // update 
                if (message == null)
                {
                    button.TextObject.Text = string.Empty;
                }
                else
                {
                    // Only RT_NORMAL recipients are joined. GetFriendlyRecipientName is passed in
                    // so each address can be shown by its friendly name.
                    button.TextObject.Text = message.RecipientsToString(RECIPIENT_TYPE.RT_NORMAL, this.Document.GetFriendlyRecipientName);
                    button.TextFont.Bold = message.Unread;
                }
            }
        }
    }

    /// <summary>
    /// It implements the email folder scroll buttons and scroll status buttons type.
    /// </summary>
    class EmailFolderScrollStatusButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{8D53C77C-3211-4cf7-9F9C-661F9AC8D4F7}";

        /// <summary>
        /// Constructor that initializes the plugin button type
        /// </summary>
        public EmailFolderScrollStatusButtonType(EmailDocument document)
            : base(ButtonTypeID, Resources.EmailFolderScrollStatusButtonTypeName, Resources.EmailFolderScrollStatusButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderButtonTypeSubGroupName)
        {
            this.Document = document;
            // Also refreshes when another folder is selected, because a new folder changes both
            // the count and the offset the range is built from.
            this.Document.FolderScrolled += new EventHandler(RefreshButton);
            this.Document.FolderSelected += new EventHandler(RefreshButton);
        }

        /// <summary>
        /// Builds a "start to end of total" text for the visible part of the selected folder.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // update
                int folderCount = this.Document.SelectedFolderCount;
                int folderOffset = this.Document.SelectedFolderOffset;

                // Capacity comes from ScrollEmailFolderCommand.EmailFolderSize for the active
                // page, so this text and the scroll command use one measure of how many rows fit.
                int folderSize = ScrollEmailFolderCommand.EmailFolderSize(this.Plugin.DisplayDocument.Display.ActivePage);

                // Example: 3 messages, offset 0 and a capacity of 5 give start min(1,3)=1 and end
                // max(1,min(5,3))=3, so the range is 1 to 3 of 3.
                int startScrollStatus = Math.Min(folderOffset + 1, folderCount);
                int endScrollStatus = Math.Max(startScrollStatus, Math.Min(folderOffset + folderSize, folderCount));
                // Equal bounds use the SCROLLSTATUS_ZERO format with start and total. This covers
                // an empty folder (0 and 0) or a single visible message.
                if (startScrollStatus == endScrollStatus)
                {
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS_ZERO, startScrollStatus, folderCount);
                }
                else
                {
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS, startScrollStatus, endScrollStatus, folderCount);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.FixedSetupViewText = Resources.ContactListScrollStatusButtonTypeSetupViewText;
                button.LockNormalText = true;
            }
        }

        /// <summary>
        /// Handler for both folder events; it refreshes all scroll status buttons.
        /// </summary>
        private void RefreshButton(Object sender, EventArgs eventArgs)
        {
            this.Plugin.RefreshButton(EmailFolderScrollStatusButtonType.ButtonTypeID);
        }
    }

    /// <summary>
    /// This class implements the email sender button type which shows only the name of the sender
    /// </summary>
    class EmailFolderSenderButtonType : EmailFolderItemButtonType
    {
        public const string ButtonTypeID = "{458F2722-1434-4470-874E-44A17C2E4E5A}";


        /// <summary>
        /// Constructor of the button type.
        /// </summary>
        public EmailFolderSenderButtonType(EmailDocument document)
            : base(document, ButtonTypeID, Resources.EmailFolderSenderButtonTypeName, Resources.EmailFolderSenderButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.EmailFolderSenderButtonTypeSetupViewText)
        {
        }

        /// <summary>
        /// Shows the sender's name, in bold while the message is unread, or empty text for a slot
        /// without a message.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;
                LanriNia.Communicator.EmailEngine.SelectedMessage message = this.Document.GetExploredFolderItemMessage(buttonListIndex);

                // update 
                if (message == null)
                {
                    button.TextObject.Text = string.Empty;
                }
                else
                {
                    // The friendly name is resolved from the sender address. When it is null or
                    // empty, the raw From value is shown instead.
                    string senderFriendlyName = this.Document.GetFriendlyRecipientName(message.FromAddr);
                    button.TextObject.Text = string.IsNullOrEmpty(senderFriendlyName) ? message.From : senderFriendlyName;
                    button.TextFont.Bold = message.Unread;
                }
            }
        }
    }
}
