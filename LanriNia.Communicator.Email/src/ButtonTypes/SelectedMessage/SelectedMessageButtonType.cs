/*
 * Shows one chosen field of the email document's currently selected message on a display button,
 * and lets the user pick that field through an edit control. The chosen field is stored as a named
 * button property holding the integer value of SelectedMessageProperty; UpdateButton,
 * UpdateButtonSetupView and StartEdit each read it back and fall back to MessageText when it
 * cannot be read or converted. StartEdit and StopEdit form a pair: StartEdit loads the stored
 * value into a cached control, and StopEdit turns the control's selection back into a fresh
 * property list and drops the control. The document's selection and scroll events trigger a
 * refresh of every button of this type.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.Utilities.DateTimeFormat;
using VSCommunicatorLib;
using IDisplayObject=VSCommunicatorLib.IDisplayObject;

namespace LanriNia.Communicator.Email.ButtonTypes.SelectedMessage
{
    /// <summary>
    /// Button type bound to an EmailDocument whose live content follows the document's current
    /// selected message.
    /// </summary>
    class SelectedMessageButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}";

        /// <summary>
        /// Values are stored in button properties as decimal strings of these numbers, so changing
        /// a number changes the meaning of buttons already configured.
        /// </summary>
        public enum SelectedMessageProperty
        {
            Subject = 0x01,
            SentDate = 0x02,
            SenderPicture = 0x03,
            SenderAddress = 0x04,
            SenderNameOrAddress = 0x05,
            Receivers = 0x06,
            ReceivedDate = 0x07,
            ReceivedDateText = 0x08,
            MessageText = 0x09,
            CCReceivers = 0x0A,
            BCCReceivers = 0x0B,
            AttachmentCount = 0x0C
        }

        public const string SelectedMessagePropertyName = "SelectedMessageProperty";

        /// <summary>
        /// Created lazily by StartEdit and reset to null by StopEdit, so it lives only for one
        /// editing session.
        /// </summary>
        private SelectedMessageButtonTypeControl _userControl;

        public SelectedMessageButtonType(EmailDocument document)
            : base(ButtonTypeID, Resources.SelectedMessagePropertyButtonTypeName, Resources.SelectedMessagePropertyButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.SelectedMessageButtonTypeSubGroup)
        {
            Document = document;

            // Both events cause a refresh of every button of this type, so a new selection or a
            // scroll step redraws the text and, for MessageText, its vertical offset.
            document.MessageSelected += RefreshButton;
            document.SelectedMessageTextScrolled += RefreshButton;
        }

        /// <summary>
        /// Looks up the display button, clears it when nothing is selected, then writes the
        /// configured field of the selected message into its text.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
            {
                return;
            }

            var message = Document.CurrentSelectedMessage;
            if (message == null)
            {
                // With no selected message the text is emptied; PictureFileName is left as it was.
                displayButton.TextObject.Text = string.Empty;
                return;
            }

            SelectedMessageProperty nProp;
            try
            {
                // If reading or converting the stored value throws, the button shows the message
                // body. A numeric value outside 1 to 12 converts without error but matches no case
                // below, so the text keeps its previous content.
                nProp = (SelectedMessageProperty)Convert.ToInt32(GetPropertyValue(properties, SelectedMessagePropertyName));
            }
            catch
            {
                nProp = SelectedMessageProperty.MessageText;
            }

            // Computed once before the switch; used by both sender cases, which fall back to the
            // raw From value when no friendly name is found.
            string senderText = Document.GetFriendlyRecipientName(message.FromAddr);

            switch (nProp)
            {
                case SelectedMessageProperty.Subject:
                    displayButton.TextObject.Text = message.Subject;
                    break;
                case SelectedMessageProperty.SentDate:
                    displayButton.TextObject.Text = GetDisplayDate(message, DateTimeFormatter.Instance.GetNiceDateOrTimeString);
                    break;
                case SelectedMessageProperty.SenderPicture:
                    displayButton.TextObject.Text = string.IsNullOrEmpty(senderText) ? message.From : senderText;
                    // Only this case sets a picture; the text still shows the sender name or
                    // address.
                    displayButton.PictureFileName = Document.ContactsDocument.Contacts.GetContactPicture(message.FromAddr);
                    break;
                case SelectedMessageProperty.SenderAddress:
                    displayButton.TextObject.Text = message.FromAddr;
                    break;
                case SelectedMessageProperty.SenderNameOrAddress:
                    displayButton.TextObject.Text = string.IsNullOrEmpty(senderText) ? message.From : senderText;
                    break;
                case SelectedMessageProperty.Receivers:
                    // Receiver lists, including the CC and BCC cases, pass the document's
                    // friendly-name lookup so each address can be shown as a contact name.
                    displayButton.TextObject.Text = message.RecipientsToString(RECIPIENT_TYPE.RT_NORMAL, Document.GetFriendlyRecipientName);
                    break;
                case SelectedMessageProperty.ReceivedDate:
                    displayButton.TextObject.Text = GetDisplayDate(message, DateTimeFormatter.Instance.GetNiceDateOrTimeString);
                    break;
                case SelectedMessageProperty.ReceivedDateText:
                    displayButton.TextObject.Text = GetDisplayDate(message, DateTimeFormatter.Instance.GetRelativeDateOrTimeString);
                    break;
                case SelectedMessageProperty.MessageText:
                    displayButton.TextObject.Text = message.BodyText;
                    // Each scroll increment moves the text up by 90 percent of the button height,
                    // truncated to an int before multiplying. For example, a height of 25 gives
                    // -22.5, truncated to -22, and 3 increments give an offset of -66.
                    displayButton.TextObject.OffsetY = (int)(-0.9 * ((IDisplayObject)displayButton).Height) * Document.SelectedMessageTextScrollIncrements;
                    break;
                case SelectedMessageProperty.CCReceivers:
                    displayButton.TextObject.Text = message.RecipientsToString(RECIPIENT_TYPE.RT_CC, Document.GetFriendlyRecipientName);
                    break;
                case SelectedMessageProperty.BCCReceivers:
                    displayButton.TextObject.Text = message.RecipientsToString(RECIPIENT_TYPE.RT_BCC, Document.GetFriendlyRecipientName);
                    break;
                case SelectedMessageProperty.AttachmentCount:
                    // Counts both attachments and MIME part pictures.
                    displayButton.TextObject.Text = Convert.ToString(message.AttachmentsAndMimePartPicturesCount);
                    break;
            }
        }

        /// <summary>
        /// In setup view the button shows a fixed label naming the configured field instead of live
        /// message data, using the same property parsing and MessageText fallback as UpdateButton.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
            {
                return;
            }

            displayButton.LockNormalText = true;

            SelectedMessageProperty nProp;
            try
            {
                nProp = (SelectedMessageProperty)Convert.ToInt32(GetPropertyValue(properties, SelectedMessagePropertyName));
            }
            catch
            {
                nProp = SelectedMessageProperty.MessageText;
            }

            switch (nProp)
            {
                case SelectedMessageProperty.Subject:
                    // Each case fills the shared format resource with the localized name of its
                    // field.
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertySubject);
                    break;
                case SelectedMessageProperty.SentDate:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertySentDate);
                    break;
                case SelectedMessageProperty.SenderPicture:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertySenderPicture);
                    break;
                case SelectedMessageProperty.SenderAddress:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertySenderAddress);
                    break;
                case SelectedMessageProperty.SenderNameOrAddress:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertySenderNameOrAddress);
                    break;
                case SelectedMessageProperty.Receivers:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertyReceivers);
                    break;
                case SelectedMessageProperty.ReceivedDate:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertyReceivedDate);
                    break;
                case SelectedMessageProperty.ReceivedDateText:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertyReceivedDateText);
                    break;
                case SelectedMessageProperty.MessageText:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertyMessageText);
                    break;
                case SelectedMessageProperty.CCReceivers:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertyCCReceivers);
                    break;
                case SelectedMessageProperty.BCCReceivers:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertyBCCReceivers);
                    break;
                case SelectedMessageProperty.AttachmentCount:
                    displayButton.FixedSetupViewText = string.Format(Resources.SelectedMessageButtonTypeFixedSetupViewText, Resources.SelectedMessagePropertyAttachmentCount);
                    break;
            }
        }

        /// <summary>
        /// Reuses the existing control if an edit is already open, otherwise creates one, then
        /// selects the stored field in it.
        /// </summary>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                _userControl = new SelectedMessageButtonTypeControl();
            }

            SelectedMessageProperty nProp;
            try
            {
                nProp = (SelectedMessageProperty)Convert.ToInt32(GetPropertyValue(properties, SelectedMessagePropertyName));
            }
            catch
            {
                nProp = SelectedMessageProperty.MessageText;
                // When the stored value cannot be read, the default is appended to the caller's
                // list so the properties now carry an explicit MessageText entry.
                properties.Add(new PropertyClass(SelectedMessagePropertyName, Convert.ToString((int)nProp)));
            }

            _userControl.Property = nProp;

            return _userControl;
        }

        /// <summary>
        /// Returns a new list holding only the selected-field property, written as the decimal enum
        /// value, and discards the control so the next StartEdit builds a fresh one.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            SelectedMessageProperty nProp = _userControl.Property;
            List<IProperty> newProperties = new List<IProperty>();
            if (_userControl != null)
            {
                newProperties.Add(new PropertyClass(SelectedMessagePropertyName, string.Empty + (int)nProp));
            }

            _userControl = null;

            return newProperties;
        }

        /// <summary>
        /// Formats the message's ReceivedDate with the supplied formatter; an unset date
        /// (DateTime.MinValue) yields an empty string rather than a formatted minimum date.
        /// </summary>
        private string GetDisplayDate(EmailEngine.SelectedMessage message, Func<DateTime, string> dateFormatter)
        {
            var displayDate = string.Empty;
            if (message.ReceivedDate != DateTime.MinValue)
            {
                displayDate = dateFormatter(message.ReceivedDate);
            }
            return displayDate;
        }

        /// <summary>
        /// Shared handler for the selection and scroll events; it ignores its arguments and
        /// refreshes by type ID.
        /// </summary>
        private void RefreshButton(object sender, EventArgs e)
        {
            Plugin.RefreshButton(ButtonTypeID);
        }
    }
}
