/*
 * Adds a recipient to the message being composed, taking it from the pressed display button or
 * from the active message window text. When the pressed button has the connected button type, its
 * ListIndex selects an entry of the text-messaging contact list. Otherwise the window text is
 * matched first as a contact's phone number, then as a contact's name, and used as a bare number
 * if neither matches. In every path the recipient is added only when
 * Utils.TryGetFormatedPhoneNumber accepts the number, so other input adds nothing.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class AddSMSRecipientCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{C0FBAE13-8A2D-430c-82A3-E84796912E11}";

        public AddSMSRecipientCommand() :
            base(CommandID, Properties.Resources.AddRecipientCommandName,
                            Properties.Resources.AddRecipientCommandDescription,
                            Properties.Resources.MainGroupName,
                            Properties.Resources.NewMessageCommandSubGroup)
        {
            // Ties the command to the same button type ID that Execute checks, so that button's
            // ListIndex is read as a contact index.
            this.ConnectedButtonTypeIDs = new List<string> { "{A25885F7-89E7-4ab9-9334-3596F41E47B5}" };
        }

        public override void Execute(List<IProperty> properties)
        {
           DisplayButton b = Plugin.DisplayDocument.PressedButton;

           // Stays -1 unless the pressed button has the connected type, and any index below 0
           // falls through to the message window branch.
           int contactIndex = -1;

           if(b != null && b.ButtonType.ButtonTypeID == "{A25885F7-89E7-4ab9-9334-3596F41E47B5}")
               contactIndex = b.ButtonType.ListIndex;

           if (contactIndex > -1)
           {
               // Add the selected contact as a recepient
               Contact c = Document.TextMessageHandler.TextMessagingContactsDocument.GetContactListEntry(contactIndex);
               if (c != null)
               {
                   string formatedNumber;
                   if(Utils.TryGetFormatedPhoneNumber(c.PhoneNumber, out formatedNumber))
                        Document.TextMessageHandler.CurrentNewMessage.AddRecipient(c.Name, c.PhoneNumber);
               }
           }
           else
           {
               // Add the current message window text as a recepient
               string nr = Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;

               // Check if the text is a contact's number or name
               Contact c = Document.TextMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByPhoneNumber(nr);
               // A phone number match takes precedence, and the name lookup runs only when no
               // contact has that number.
               if (c == null)
                   c = Document.TextMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByName(nr);

               if (c == null)
               {
                   string formatedNumber;
                   // With no matching contact, the text itself is added as the number with an
                   // empty name.
                   if (Utils.TryGetFormatedPhoneNumber(nr, out formatedNumber))
                       Document.TextMessageHandler.CurrentNewMessage.AddRecipient(string.Empty, nr);
               }
               else
               {
                   string formatedNumber;
                   if (Utils.TryGetFormatedPhoneNumber(c.PhoneNumber, out formatedNumber))
                       Document.TextMessageHandler.CurrentNewMessage.AddRecipient(c.Name, c.PhoneNumber);
               }

           }
        }
    }
}
