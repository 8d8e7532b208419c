/*
 * Plugin command that takes the text typed in the active message window and adds it as a recipient
 * of the message being composed. The text is looked up as a phone number and then as a contact
 * name among the text-messaging contacts. A match adds that contact's name and stored number.
 * Otherwise the text is added with an empty name, provided it is accepted as a phone number.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin
{
    class NewMessageRecipientFormTextStorage : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{F625C648-D69F-45c9-AA66-6136CC22EF42}"; // GUID

        internal NewMessageRecipientFormTextStorage()
          : base(CommandID, Properties.Resources.NewMessageRecipientFromMessageWindowCommandName, Properties.Resources.NewMessageRecipientFromMessageWindowCommandDescription, Properties.Resources.MainGroupName, Properties.Resources.NewMessageCommandSubGroupName)
        {
        }

        /// <summary>
        /// Does nothing when no message window is active or when the text is neither a known
        /// contact nor an accepted phone number.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.MessageWindow activeMessageWindow = this.Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            if (activeMessageWindow != null)
            {
                string number = activeMessageWindow.Text;
                // The lookup needs the contacts to have an application set, or it throws
                // NullReferenceException.
                Contact _contact = Document.TextMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByAddressOrName(number);
                if (_contact != null)
                {
                    Document.TextMessageHandler.CurrentNewMessage.AddRecipient(_contact.Name, _contact.PhoneNumber);
                }
                else
                {
                    string correctNumber;
                    if (Utils.TryGetFormatedPhoneNumber(number, out correctNumber))
                    {
                        // The text is added as typed; the formatted result of
                        // TryGetFormatedPhoneNumber is only used as the acceptance test.
                        Document.TextMessageHandler.CurrentNewMessage.AddRecipient("", number);
                    }
                }
            }
        }
    }
}
