/*
 * A button-only command that picks the recipient for an outgoing call. When the pressed button is
 * of a calling-contacts type or a text-messaging-contacts type, the contact at the button's list
 * index becomes the call recipient. For any other button, the active message window text is
 * matched first as a contact phone number and then as a contact name. If neither matches, the text
 * is accepted as a raw number only when it can be formatted as one. When nothing resolves, the
 * current recipient is left unchanged.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;


using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class SetCallingRecipientCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{225B6429-776A-4a40-A2D4-B50B603578BA}";
                        
        public SetCallingRecipientCommand()
            : base(CommandID, Resources.SetDialRecipientCommandName, Resources.SetDialRecipientCommandDescription, Resources.DialMainCommandGroupName, Resources.DialMainCommandSubGroupName)
        {
            ButtonOnlyCommand = true;
            ConnectedButtonTypeIDs = new List<string>();
            // Only the text-messaging contact button type is listed here, while Execute also
            // handles a second button type compared directly by identifier.
            ConnectedButtonTypeIDs.Add("{A25885F7-89E7-4ab9-9334-3596F41E47B5}");
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton currentButton = Plugin.DisplayDocument.PressedButton;
            // With no pressed button the command does nothing.
            if (currentButton == null)
            {
                return;
            }

            // Check here what button it is and act accordingly
            if (currentButton.ButtonType.ButtonTypeID == "{2B463E82-69A0-4196-9F02-D946691A8935}")
            {
                int index = currentButton.ButtonType.ListIndex;

                // A button of the first type indexes into the calling contacts list.
                Contact contactListEntry = Document.CallHandler.CallingContactsDocument.GetContactListEntry(index);
                if (contactListEntry != null)
                {
                    // A null entry, for example an index past the end of the list, leaves the
                    // recipient as it was.
                    Document.CallHandler.OutgoingCallRecipient = contactListEntry;
                }
            }
            else if (currentButton.ButtonType.ButtonTypeID == "{A25885F7-89E7-4ab9-9334-3596F41E47B5}")
            {
                int index = currentButton.ButtonType.ListIndex;

                // A button of the second type indexes into the text-messaging contacts list, but
                // still sets the call recipient.
                Contact contactListEntry = Document.TextMessageHandler.TextMessagingContactsDocument.GetContactListEntry(index);
                if (contactListEntry != null)
                {
                    Document.CallHandler.OutgoingCallRecipient = contactListEntry;
                }
            }
            else
            {
                // Any other button uses whatever text is in the active message window.
                String recipient = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;

                // check if it's a contact
                Contact contact = Document.CallHandler.CallingContactsDocument.Contacts.GetContactByPhoneNumber(recipient);
                
                // The text is tried first as a phone number and only then as a name, so a name
                // that looks like a number resolves by number.
                if (contact == null)
                {
                    contact = Document.CallHandler.CallingContactsDocument.Contacts.GetContactByName(recipient);
                }
                
                if (contact == null)
                {
                    String formatedPhoneNumber;
                    if (Utils.TryGetFormatedPhoneNumber(recipient, out formatedPhoneNumber))
                    {
                        // An unknown but valid number becomes a new contact built from that text,
                        // with the text in both of the first two arguments and an empty third.
                        Document.CallHandler.OutgoingCallRecipient = new Contact(recipient, recipient, string.Empty);
                    }
                }
                else
                {
                    Document.CallHandler.OutgoingCallRecipient = contact;
                }
            }
        }
    }
}
