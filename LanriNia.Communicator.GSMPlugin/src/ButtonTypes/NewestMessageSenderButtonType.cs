/*
 * Shows who sent the newest received message: the matching contact's name when the phone number
 * belongs to a contact, and the raw number otherwise. It hooks the same new-message event as the
 * preview button type, and each arrival refreshes all buttons of this type. UpdateButton looks up
 * both the newest message and the contact on every call, so no sender data is kept between
 * updates.
 */
using System.Collections.Generic;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;


namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    class NewestMessageSenderButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{892C45B0-F175-48D2-B6AE-D9B7D610C215}";
        private readonly TextMessageHandler _textMessageHandler;

        public NewestMessageSenderButtonType(GSMDocument document)
            : base(ButtonTypeID, Properties.Resources.NewestMessageSenderButtonTypeName,
                Properties.Resources.NewestMessageSenderButtonTypeDescription,
                Properties.Resources.MainGroupName, Properties.Resources.NewestMessageButtonTypeSubGroup)
        {
            Document = document;

            _textMessageHandler = Document.TextMessageHandler;
            _textMessageHandler.NewMessageRecieved += OnNewMessageRecieved;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                ISMSMessage message = _textMessageHandler.GetNewestMessage();
                if (message != null)
                {
                    string number = message.PhoneNumber;
                    // With no matching contact, such as an unknown number, the number itself goes
                    // on the button. A match shows the contact's Name, whether or not the contact
                    // is a group.
                    Contact contact =
                        _textMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByPhoneNumber(number);
                    if (contact == null)
                    {
                        button.TextObject.Text = number;
                    }
                    else
                    {
                        button.TextObject.Text = contact.Name;
                    }
                }
                else
                {
                    // With no received message at all, the text is cleared.
                    button.TextObject.Text = string.Empty;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // As with the preview type, the setup view shows this type's Name.
                button.LockNormalText = true;
                button.FixedSetupViewText = Name;
            }
        }

        private void OnNewMessageRecieved()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }
    }
}
