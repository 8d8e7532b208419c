/*
 * A configurable command that composes and sends one text message in a single step. Its properties
 * say whether the body comes from the active message window or from a stored text, and who the
 * receiver is. Execute builds a blank new message and sets its body. It resolves the receiver
 * either as a phone number or as a contact name, then moves the message to the outbox and sends
 * the outbox. ShowDialog edits the three properties, and GetDetails builds a short summary from
 * them.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

using LanriNia.Communicator.GSMPlugin.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.Utilities;
using System.Windows.Forms;
using LanriNia.Communicator.GSM;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class SendTextMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{9074788F-FC3C-455a-A916-5973F1F870CD}";
        /// <summary>
        /// When true, which is the default, the body is read from the active message window at
        /// execution time and the stored Body is ignored.
        /// </summary>
        public const string BodyFromMessageWindowPropertyName = "BodyFromMessageWindow";
        public const string BodyPropertyName = "Body";
        public const string ReceiverPropertyName = "Receiver";
        

        public SendTextMessageCommand()
            : base(CommandID, Resources.SendSMSCommandName, Resources.SendSMSCommandDescription, Resources.MainGroupName, Resources.GeneralCommandSubGroupName)
        {
            HasDialog = true;            
        }

        public override void Execute(List<IProperty> properties)
        {
            // The base class's execution counter is incremented before anything else runs.
            ExecuteCount++;

            // Check if message from message window
            bool bodyFromMessageWindow = GetPropertyValue(properties, BodyFromMessageWindowPropertyName, true);
            // An empty string is used when no receiver is stored.
            string receiver = GetPropertyValue(properties, ReceiverPropertyName, "");
            string body;

            // If message from message window
            if (bodyFromMessageWindow)
            {
                // The body is taken from the active message window's text at the moment of
                // execution, not when the command was configured.
                body = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
            }
            else // Else use the message property
            {
                body = GetPropertyValue(properties, BodyPropertyName, "");
            }

            // Update the new sms variables
            Document.TextMessageHandler.CreateNewMessage(CreateNewMessageOption.CreateNewMessageAsBlank);

            // The body must be set after CreateNewMessage, since that call starts a blank message.
            Document.TextMessageHandler.CurrentNewMessage.BodyText = body;

            string formatedNumber;
            // The formatted number is used only as a validity test; the lookup and the recipient
            // below both use the raw receiver text.
            if (Utils.TryGetFormatedPhoneNumber(receiver, out formatedNumber))
            {
                Contact recepientContact =
                    Document.TextMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByPhoneNumber(receiver);

                string recepientName = "";
                if (recepientContact != null)
                {
                    // If the number matches no contact, the recipient name stays empty.
                    recepientName = recepientContact.Name;
                }

                Document.TextMessageHandler.CurrentNewMessage.AddRecipient(recepientName, receiver);
            }
            else
            {
                // check if it's a group
                Contact possibleGroup = Document.TextMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByName(receiver);
                // A receiver that is not a phone number is accepted only if some contact has that
                // name, and it is then added with an empty name and the group name as its address.
                if (possibleGroup != null)
                {
                    Document.TextMessageHandler.CurrentNewMessage.AddRecipient(string.Empty, receiver);
                }
            }
            
            // The message is queued and the whole outbox is sent, even when no recipient was added
            // above.
            Document.TextMessageHandler.MoveNewMessageToOutbox();

            Document.TextMessageHandler.SendOutbox();
        }
        
        public override bool ShowDialog(List<IProperty> properties)
        {
            // Create a new dialog
            SendTextMessageDialog dialog = new SendTextMessageDialog();

            // Init the dialog with the current property values
            dialog.DialogText = Name;
            try
            {
                // All three properties are loaded in one try, so a failure on the first one leaves
                // the later fields at the dialog's own values.
                dialog.BodyFromMessageWindow = GetPropertyValue(properties, BodyFromMessageWindowPropertyName, true);
                dialog.Receiver = GetPropertyValue(properties, ReceiverPropertyName, "");                
                dialog.Body = GetPropertyValue(properties, BodyPropertyName, "");
            }
            catch (Exception exception )
            {
                ExceptionHandler.ShowException(exception);
            }

            // Show the dialog
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // Read the properties from the get properties dialog
            properties.Clear();
            // The flag is saved as bool text such as "True", which Execute reads back as a bool.
            properties.Add(new PropertyClass(BodyFromMessageWindowPropertyName, dialog.BodyFromMessageWindow.ToString()));
            properties.Add(new PropertyClass(ReceiverPropertyName, dialog.Receiver));            
            // The stored body is saved even when the window option is on, so it survives switching
            // the option back.
            properties.Add(new PropertyClass(BodyPropertyName, dialog.Body));
            
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            bool bodyFromMessageWindow = GetPropertyValue(properties, BodyFromMessageWindowPropertyName, true);
            string receiver = GetPropertyValue(properties, ReceiverPropertyName, "");
            string body = GetPropertyValue(properties, BodyPropertyName, "");

            string details = "";

            // Details are built in parts: the receiver first, then a comma only if a receiver was
            // written, then the body part. For example, an empty receiver with the window option
            // on yields just the from-window text.
            if (receiver != "")
            {
                details += String.Format(Resources.SendMessageCommandTo, receiver );
            }

            if (details != "")
            {
                details += ", ";
            }

            // Check if message from message window
            if (bodyFromMessageWindow)
            {
                details += String.Format(Resources.SendMessageCommandMessageFromMessageWindow);
            }
            else // Else use the message property
            {
                // Only a shortened form of the stored body appears in the details.
                details += String.Format(Resources.SendMessageCommandMessage, Utils.CutToLastWordOrFirstSentence(body));
            }

            return details;
        }
    }
}
