/*
 * Puts the message currently being composed onto buttons, with one stored property choosing
 * whether a button shows the recipients, the main receiver's name and picture, or the body text.
 * The constructor hooks message creation and body scrolling. Each creation refreshes the buttons
 * and hooks the new message's body and recipient change events, and every one of these events
 * leads back to a refresh of all buttons of this type. UpdateButton syncs the matching plugin
 * variable before reading the message. StartEdit and StopEdit exchange the property with an editor
 * control that exists only between those two calls.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Utils = LanriNia.Communicator.GSMPlugin.Utils;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    class NewMessageButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{FAF8E4C0-9138-493e-908D-8455D03BC515}";
        /// <summary>
        /// This is the property key under which the selected NewMessageProperty is stored, as its
        /// integer value in string form.
        /// </summary>
        public const string NewMessagePropertyName = "NewMessageProperty";

        /// <summary>
        /// The integer values are what gets stored and cast back, so they must not be renumbered.
        /// </summary>
        public enum NewMessageProperty
        {
            Receivers = 0,
            MainReceiverPicture = 1,
            MessageText = 2
        }

        /// <summary>
        /// The editor control shared by StartEdit and StopEdit; it is null before the first
        /// StartEdit and after each StopEdit.
        /// </summary>
        private NewMessageButtonTypeControl _userControl;
        private readonly TextMessageHandler _textMessageHandler;

        public NewMessageButtonType(GSMDocument document)
            : base(ButtonTypeID, Properties.Resources.NewMessageButtonTypeName,
                   Properties.Resources.NewMessageButtonTypeDescription,
                   Properties.Resources.MainGroupName, Properties.Resources.NewMessageButtonTypeSubGroup)
        {
            Document = document;

            _textMessageHandler = Document.TextMessageHandler;
            _textMessageHandler.MessageCreated += DocumentMessageCreated;
            _textMessageHandler.NewMessageTextScrolled += DocumentNewMessageTextScrolled;
        }

        private void DocumentNewMessageTextScrolled()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        private void DocumentMessageCreated()
        {
            // Refreshes through the application's button type handler directly, rather than
            // through the document helper used by the other handlers.
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
            // The handlers attach to whichever message is current at creation time, so each newly
            // created message gets its own subscriptions.
            _textMessageHandler.CurrentNewMessage.NewMessageBodyChanged += CurrentNewMessageNewMessageBodyChanged;
            _textMessageHandler.CurrentNewMessage.NewMessageRecipientsChanged += CurrentNewMessageNewMessageRecipientsChanged;
        }

        private void CurrentNewMessageNewMessageRecipientsChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        private void CurrentNewMessageNewMessageBodyChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                LanriNia.Communicator.GSMPlugin.NewMessage newMessage = _textMessageHandler.CurrentNewMessage;
                // With nothing being composed, only the text is cleared; the picture keeps its
                // last value.
                if (newMessage == null)
                {
                    button.TextObject.Text = String.Empty;
                    return;
                }

                NewMessageProperty newMessageProperty;
                // A value that can't be converted to an integer falls back to MessageText. A
                // convertible value outside 0 to 2, such as 5, casts without error and matches no
                // case below, so the button is left unchanged.
                try
                {
                    newMessageProperty = (NewMessageProperty) Convert.ToInt32(GetPropertyValue(properties, NewMessagePropertyName));
                }
                catch (Exception)
                {
                    newMessageProperty = NewMessageProperty.MessageText;
                }

                switch (newMessageProperty)
                {
                    case NewMessageProperty.Receivers:
                        NewMessageRecipientVariable recipientVariable =
                                (NewMessageRecipientVariable)Plugin.GetVariableByID("{C46A75E5-1B41-406b-AAD3-3924C52D3A49}");

                        // The handler is detached while the variable is synced, so that any
                        // recipients-changed event raised during the sync does not start another
                        // refresh of these buttons. It is reattached right after.
                        _textMessageHandler.CurrentNewMessage.NewMessageRecipientsChanged -= CurrentNewMessageNewMessageRecipientsChanged;
                        recipientVariable.SyncFromVariable();
                        _textMessageHandler.CurrentNewMessage.NewMessageRecipientsChanged += CurrentNewMessageNewMessageRecipientsChanged;

                        button.TextObject.Text = newMessage.RecipientsToString();
                        break;

                    case NewMessageProperty.MainReceiverPicture:
                        // Starts from the message's own receiver name and the picture the contacts
                        // store gives for the address. A matching single contact overrides both,
                        // while a matching group keeps them.
                        string mainReceiverAddress = newMessage.GetMainReceiverAddress();
                        string mainReceiverName = newMessage.GetMainReceiverName();
                        string mainReceiverPicturePath = _textMessageHandler.TextMessagingContactsDocument.Contacts.GetContactPicture(mainReceiverAddress);

                        // check if it is a contact
                        Contact contact = _textMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByPhoneNumber(mainReceiverAddress);
                        // With no matching contact, both text and picture are cleared, even if a
                        // name or picture was found above.
                        if (contact != null)
                        {
                            if (!contact.IsGroup)
                            {
                                mainReceiverName = contact.Name;
                                mainReceiverPicturePath = contact.PictureFilePath;
                            }

                            // An empty name leaves the previous button text in place instead of
                            // clearing it.
                            if (mainReceiverName != String.Empty)
                            {
                                button.TextObject.Text = mainReceiverName;
                            }

                            button.PictureFileName = mainReceiverPicturePath;
                        }
                        else
                        {
                            button.TextObject.Text = String.Empty;
                            button.PictureFileName = String.Empty;
                        }

                        break;

                    case NewMessageProperty.MessageText:
                        NewMessageTextVariable textVariable =
                            (NewMessageTextVariable)Plugin.GetVariableByID("{848FB257-3CA7-420b-8237-C83221EE8DA9}");

                        // The same detach, sync and reattach pattern as for recipients, here
                        // around body changes.
                        _textMessageHandler.CurrentNewMessage.NewMessageBodyChanged -= CurrentNewMessageNewMessageBodyChanged;
                        textVariable.SyncFromVariable();
                        _textMessageHandler.CurrentNewMessage.NewMessageBodyChanged += CurrentNewMessageNewMessageBodyChanged;

                        button.TextObject.Text = newMessage.BodyText;
                        button.TextObject.CutText = true;
                        // Each scroll increment moves the text up by 90% of the button height.
                        // With a height of 100 and 2 increments, OffsetY is (int)(-0.9 * 100 * 2)
                        // = -180.
                        button.TextObject.OffsetY = (int)(-0.9 * button.Height * Document.TextMessageHandler.NewMessageTextScrollIncrements);
                        break;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup label names which of the three parts the button displays, formatted
                // into a shared resource pattern; a value outside the enum clears it.
                button.LockNormalText = true;

                NewMessageProperty newMessageProperty;
                // Uses the same fallback as UpdateButton: an unconvertible value is labelled as
                // MessageText.
                try
                {
                    newMessageProperty = (NewMessageProperty)Convert.ToInt32(GetPropertyValue(properties, NewMessagePropertyName));
                }
                catch (Exception)
                {
                    newMessageProperty = NewMessageProperty.MessageText;
                }

                switch (newMessageProperty)
                {
                    case NewMessageProperty.Receivers:
                        button.FixedSetupViewText = String.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyReceivers);
                        break;

                    case NewMessageProperty.MainReceiverPicture:
                        button.FixedSetupViewText = String.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyMainReceiverPicture);
                        break;

                    case NewMessageProperty.MessageText:
                        button.FixedSetupViewText = String.Format(Properties.Resources.NewMessageButtonTypeFixedSetupViewText, Properties.Resources.NewMessagePropertyMessageText);
                        break;

                    default:
                        button.FixedSetupViewText = String.Empty;
                        break;
                }
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // The control is reused while an edit session is open, and recreated after StopEdit
            // has cleared it.
            if (_userControl == null)
            {
                _userControl = new NewMessageButtonTypeControl();
            }

            NewMessageProperty newMessageProperty;
            // get the newMessageProperty selection property
            try
            {
                newMessageProperty = (NewMessageProperty)Convert.ToInt32(GetPropertyValue(properties, NewMessagePropertyName));
            }
            catch (Exception)
            {
                // When the stored value can't be read, the default MessageText is also added to
                // the caller's property list, so that list holds a readable entry from here on.
                newMessageProperty = NewMessageProperty.MessageText;
                properties.Add(new PropertyClass(NewMessagePropertyName, ((int) newMessageProperty).ToString()));
            }

            _userControl.Property = newMessageProperty;

            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            // Returns an empty list when no edit session is open. Otherwise it returns one
            // property holding the control's selection as an integer string, for example "2" for
            // MessageText.
            List<IProperty> list = new List<IProperty>();
            if ( _userControl != null )
            {
                NewMessageProperty newMessageProperty = _userControl.Property;
                list.Add(new PropertyClass(NewMessagePropertyName, ((int)newMessageProperty).ToString()));
            }

            // Dropping the control ends the session, so the next StartEdit builds a fresh one.
            _userControl = null;

            return list;
        }
    }
}
