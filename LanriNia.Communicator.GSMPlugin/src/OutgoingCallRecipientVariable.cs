/*
 * Keeps a plugin variable and the call handler's outgoing call recipient in step, in both
 * directions. When the call handler reports a change, the variable is set to the contact's phone
 * number, or to its name if the number is empty, or to empty if there is no contact. Text entered
 * from the message window is matched against the calling contacts. A phone number match is tried
 * first, then a name match. If neither matches, a new contact is built from the raw text, and
 * empty text clears the recipient.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin
{
    class OutgoingCallRecipientVariable : PluginVariableClass
    {
        private const string VariableID = "{A4879899-C968-4c26-8B28-7F9B5011738C}";

        private GSMDocument _document;
        CallHandler.OutgoingCallRecipientChangedEventHandler _recipientChangedHandler;

        public OutgoingCallRecipientVariable(GSMDocument document)
            : base(VariableID, Resources.OutgoingCallRecipientVariableName)
        {
            SetValue(string.Empty, false);
            _document = document;

            _recipientChangedHandler = new CallHandler.OutgoingCallRecipientChangedEventHandler(CurrentOutgoingCallRecipientChanged);

            _document.CallHandler.OutgoingCallRecipientChanged += _recipientChangedHandler;

        }

        private void CurrentOutgoingCallRecipientChanged(Contact recipient)
        {
            string valueToReturn = string.Empty;

            // A null recipient leaves valueToReturn empty, so the variable is cleared.
            if (recipient != null)
            {
                if (recipient.PhoneNumber != string.Empty)
                {
                    valueToReturn = recipient.PhoneNumber;
                }
                else
                {
                    valueToReturn = recipient.Name;
                }
            }

            SetValue(valueToReturn, true);
        }

        protected override void OnValueFromMessageWindow()
        {
            // Change the recipient of the outgoing call based on a name or number

            string strPhoneNumber = GetValue(false);

            Contact outgoingCallRecipient = _document.CallHandler.CallingContactsDocument.Contacts.GetContactByPhoneNumber(strPhoneNumber);
            if (outgoingCallRecipient == null)
            {
                // The same text is tried as a name only after the number lookup fails, so a text
                // that matches both resolves to the number's contact.
                outgoingCallRecipient = _document.CallHandler.CallingContactsDocument.Contacts.GetContactByName(strPhoneNumber);
            }

            if (outgoingCallRecipient != null)
            {
                _document.CallHandler.OutgoingCallRecipient = outgoingCallRecipient;
            }
            else
            {
                if (strPhoneNumber == string.Empty)
                {
                    _document.CallHandler.OutgoingCallRecipient = null;
                }
                else
                {
                    // For example, the text "5551234" matching no contact becomes a contact with
                    // "5551234" as its first two arguments and an empty third.
                    _document.CallHandler.OutgoingCallRecipient = new Contact(strPhoneNumber, strPhoneNumber, string.Empty);
                }
            }
        }
    }
}
