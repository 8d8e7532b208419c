/*
 * Displays one chosen field of the message being composed on a button: subject, recipients, main
 * recipient and picture, body, CC, BCC or attachment count. Setup chooses that field through a
 * property stored as an integer. When the document creates a message, the handler refreshes the
 * buttons and hooks that message's change events, so edits to attachments, body, recipients or
 * subject redraw them; body scrolling also triggers a redraw. StartEdit and StopEdit must be
 * paired: StartEdit creates or reuses the editing control, and StopEdit reads its choice back into
 * a one-entry property list and drops the control.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.EmailEngine;

namespace LanriNia.Communicator.Email.ButtonTypes.NewMessage
{
    class NewMessageButtonType : PluginButtonTypeClass<EmailDocument>
    {
        /// <summary>
        /// Values are persisted as their integers, so existing numbers must stay as they are.
        /// Because of the gap between 3 and 9, a stored 4 to 8 matches no member.
        /// </summary>
        public enum NewMessageProperty
        {
            Subject = 1,
            Receivers = 2,
            MainReceiverPicture = 3,
            MessageText = 9,
            CCReceivers = 10,
            BCCReceivers = 11,
            AttachmentCount = 12,
        }

        public const string ButtonTypeID = "{71CAD934-C375-4240-95E5-681BEC682C37}";

        /// <summary>
        /// Name under which the chosen field is stored in the button's properties.
        /// </summary>
        public const string NewMessagePropertyName = "NewMessageProperty";

        /// <summary>
        /// Editing control kept between StartEdit and StopEdit; it is null outside an edit.
        /// </summary>
        private NewMessageButtonTypeControl _userControl;

        public NewMessageButtonType(EmailDocument document)
            : base(
                ButtonTypeID,
                Properties.Resources.NewMessageButtonTypeName,
                Properties.Resources.NewMessageButtonTypeDescription,
                Properties.Resources.ButtonTypeGroupName,
                Properties.Resources.NewMessageButtonTypeSubGroup)
        {
            this.Document = document;

            document.MessageCreated += new EventHandler(DocumentMessageCreated);

            document.NewMessageTextScrolled += new EventHandler(RefreshButton);
        }

        /// <summary>
        /// Refreshes first, then subscribes to the message that is current at that moment, so each
        /// later created message gets its own set of handlers.
        /// </summary>
        private void DocumentMessageCreated(object sender, EventArgs eventArgs)
        {
            RefreshButton(sender, eventArgs);
            
            this.Document.CurrentNewMessage.NewMessageAttachmentsChanged += new EventHandler(RefreshButton);
            this.Document.CurrentNewMessage.NewMessageBodyChanged += new EventHandler(RefreshButton);
            this.Document.CurrentNewMessage.NewMessageRecipientsChanged += new EventHandler(RefreshButton);
            this.Document.CurrentNewMessage.NewMessageSubjectChanged += new EventHandler(RefreshButton);
        }


        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                var newMessage = this.Document.CurrentNewMessage;
                // Without a message being composed, the button is blanked and no property is read.
                if (newMessage == null)
                {
                    button.TextObject.Text = string.Empty;
                    return;
                }

                NewMessageProperty property;
                // A missing or non-numeric property falls back to MessageText. A number that
                // converts but names no member skips every case and leaves the text unchanged.
                try
                {
                    property = (NewMessageProperty)System.Convert.ToInt32(GetPropertyValue(properties, NewMessagePropertyName));
                }
                catch
                {
                    property = NewMessageProperty.MessageText;
                }

                switch (property)
                {
                    case NewMessageProperty.Subject:
                        // The cast requires that the variable registered under this ID is a
                        // NewMessageSubjectVariable. It is synced before Subject is read for
                        // display.
                        var variableSubject = (NewMessageSubjectVariable)this.Plugin.GetVariableByID("{67E7694A-C18E-484b-9126-74AB03CE266F}");
                        variableSubject.SyncFromVariable();

                        button.TextObject.Text = newMessage.Subject;
                        break;

                    case NewMessageProperty.Receivers:
                        button.TextObject.Text = newMessage.RecipientsToString(RECIPIENT_TYPE.RT_NORMAL, this.Document.GetFriendlyRecipientName);
                        break;

                    case NewMessageProperty.MainReceiverPicture:
                        string receiverEmailAddress = newMessage.GetMainReceiverAddress();
                        string receiverPictureFile;
                        string receiverName = newMessage.GetMainReceiverName();

                        // The picture comes from the contact list by address. If that address
                        // belongs to a contact group, the group's address, name and picture are
                        // shown instead of the recipient's.
                        receiverPictureFile = this.Document.ContactsDocument.Contacts.GetContactPicture(receiverEmailAddress);
                        var contact = this.Document.ContactsDocument.Contacts.GetContactByAddress(receiverEmailAddress);
                        if (contact != null)
                        {
                            if (contact.IsGroup == true)
                            {
                                receiverEmailAddress = contact.EmailAddress;
                                receiverName = contact.Name;
                                receiverPictureFile = contact.PictureFilePath;
                            }
                        }

                        // An empty name falls back to showing the address.
                        if (receiverName != string.Empty)
                        {
                            button.TextObject.Text = receiverName;
                        }
                        else
                        {
                            button.TextObject.Text = receiverEmailAddress;
                        }

                        button.PictureFileName = receiverPictureFile;
                        break;

                    case NewMessageProperty.MessageText:
                        // As with the subject, the body variable is synced before BodyText is
                        // read, and the same cast requirement applies.
                        var variableBody = (NewMessageTextVariable)this.Plugin.GetVariableByID("{EFDE4685-27B4-407a-A7D8-E1037C4D309B}");
                        variableBody.SyncFromVariable();

                        button.TextObject.Text = newMessage.BodyText;
                        // Each scroll increment moves the text up by 90% of the button height, so
                        // consecutive views overlap by a tenth. For example, a height of 200 and 3
                        // increments give an offset of -540.
                        button.TextObject.OffsetY = (int)(-0.9 * button.Height * this.Document.NewMessageTextScrollIncrements);
                        break;

                    case NewMessageProperty.CCReceivers:
                        button.TextObject.Text = newMessage.RecipientsToString(RECIPIENT_TYPE.RT_CC, this.Document.GetFriendlyRecipientName);
                        break;

                    case NewMessageProperty.BCCReceivers:
                        button.TextObject.Text = newMessage.RecipientsToString(RECIPIENT_TYPE.RT_BCC, this.Document.GetFriendlyRecipientName);
                        break;

                    case NewMessageProperty.AttachmentCount:
                        button.TextObject.Text = System.Convert.ToString(newMessage.AttachmentsCount);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the setup caption from a shared format filled with the field's name. Stored
        /// numbers that match no member fall to the default and get an empty caption.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {

                button.LockNormalText = true;

                NewMessageProperty property;
                try
                {
                    property = (NewMessageProperty)System.Convert.ToInt32(GetPropertyValue(properties, NewMessagePropertyName));
                }
                catch
                {
                    property = NewMessageProperty.MessageText;
                }

                switch (property)
                {
                    case NewMessageProperty.Subject:
                        button.FixedSetupViewText = string.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertySubject);
                        break;

                    case NewMessageProperty.Receivers:
                        button.FixedSetupViewText = string.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyReceivers);
                        break;

                    case NewMessageProperty.MainReceiverPicture:
                        button.FixedSetupViewText = string.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyMainReceiverPicture);
                        break;

                    case NewMessageProperty.MessageText:
                        button.FixedSetupViewText = string.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyMessageText);
                        break;

                    case NewMessageProperty.CCReceivers:
                        button.FixedSetupViewText = string.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyCCReceivers);
                        break;

                    case NewMessageProperty.BCCReceivers:
                        button.FixedSetupViewText = string.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyBCCReceivers);
                        break;

                    case NewMessageProperty.AttachmentCount:
                        button.FixedSetupViewText = string.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyAttachmentCount);
                        break;

                    default:
                        button.FixedSetupViewText = string.Empty;
                        break;

                }
            }
        }

        /// <summary>
        /// Unlike the update methods, a missing or unreadable property is not only defaulted to
        /// MessageText but also appended to the caller's list, so that list is changed in place.
        /// </summary>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                // The control is created once per edit and reused if StartEdit runs again before
                // StopEdit.
                _userControl = new NewMessageButtonTypeControl();
            }

            NewMessageProperty property;
            try
            {
                property = (NewMessageProperty)System.Convert.ToInt32(GetPropertyValue(properties, NewMessagePropertyName));
            }
            catch
            {
                property = NewMessageProperty.MessageText;
                properties.Add(new PropertyClass(NewMessagePropertyName, ((int)property).ToString()));
            }

            _userControl.Property = property;

            return _userControl;
        }

        /// <summary>
        /// Must follow StartEdit, since the control's Property is read before the null check. The
        /// returned list holds only the NewMessageProperty entry, and clearing the control ends the
        /// edit.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            NewMessageProperty newMessageProperty = _userControl.Property;

            var properties = new List<IProperty>();
            if (_userControl != null)
            {
                properties.Add(new PropertyClass(NewMessagePropertyName, ((int)newMessageProperty).ToString()));
            }
                
            _userControl = null;

            return properties;
        }

        #region Event Handlers

        /// <summary>
        /// Shared by every event subscription here; it redraws all buttons of this type rather than
        /// only the one that changed.
        /// </summary>
        private void RefreshButton(object sender, EventArgs e)
        {
            EmailExtensions.RefreshButton(this.Plugin, ButtonTypeID);
        }

        #endregion
    }
}
