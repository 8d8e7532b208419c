/*
 * Exposes the main recipient address of the message being composed as a plugin variable and keeps
 * the two in step in both directions. Creating a message sets the variable and subscribes to that
 * message's recipient changes. Each change then updates the variable. SyncFromVariable goes the
 * other way, adding the variable's value as a recipient.
 */
using System;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin
{
    class NewMessageRecipientVariable : PluginVariableClass
    {
        public const string VariableID = "{C46A75E5-1B41-406b-AAD3-3924C52D3A49}"; // GUID
        private readonly GSMDocument _document;
        /// <summary>
        /// Stored once so that -= and += in SyncFromVariable remove and re-add the same delegate
        /// instance.
        /// </summary>
        private readonly NewMessage.NewMessageRecipientsChangedEventHandler _recipientChangedHandler;

        public NewMessageRecipientVariable(GSMDocument document)
            : base(VariableID, Properties.Resources.NewMessageRecipientVariableName)
        {
            // Starts empty until the first message is created.
            SetValue(string.Empty, false);
            _document = document;
            _recipientChangedHandler = CurrentNewMessageNewMessageRecipientChanged;
            _document.TextMessageHandler.MessageCreated += DocumentMessageCreated;
        }

        /// <summary>
        /// Subscribes to each newly created message in turn, so the variable follows whichever
        /// message is current.
        /// </summary>
        void DocumentMessageCreated()
        {
            SetValue(_document.TextMessageHandler.CurrentNewMessage.GetMainReceiverAddress(), true);
            _document.TextMessageHandler.CurrentNewMessage.NewMessageRecipientsChanged += _recipientChangedHandler;
        }

        void CurrentNewMessageNewMessageRecipientChanged()
        {
            SetValue(_document.TextMessageHandler.CurrentNewMessage.GetMainReceiverAddress(), true);
        }

        /// <summary>
        /// Adds the variable's number as a recipient, with the contact's name and stored number
        /// when the number matches a contact, otherwise with an empty name. The recipient-changed
        /// handler is detached around the add so the change does not write back into the variable
        /// mid-sync; removing a handler that is not attached is a no-op for C# events.
        /// </summary>
        internal void SyncFromVariable()
        {
            _document.TextMessageHandler.CurrentNewMessage.NewMessageRecipientsChanged -= _recipientChangedHandler;
            String number = GetValue(true);
            Contact contact = _document.TextMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByPhoneNumber(number);
            if (contact != null)
            {
                _document.TextMessageHandler.CurrentNewMessage.AddRecipient(contact.Name, contact.PhoneNumber);
            }
            else
            {
                _document.TextMessageHandler.CurrentNewMessage.AddRecipient(string.Empty, number);
            }            
            _document.TextMessageHandler.CurrentNewMessage.NewMessageRecipientsChanged += _recipientChangedHandler;
        }
    }
}
