/*
 * Writes the main recipient of the message being composed into the active message window. If a
 * matching contact is found, the window shows the contact's name; otherwise it shows the recipient
 * value itself.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    /**
     * Saves the recipent when editing a new message.
     */
    internal class NewMessageRecipientToTextStorageCommand : PluginCommandClass<GSMDocument>
    {
        
        /// <summary>
        /// This is a fixed identifier that links configured buttons to this command, so changing it
        /// unlinks them.
        /// </summary>
        public const string CommandID = "{AAA704A2-8CE1-4952-ABAF-1EF0389A8390}";

        internal NewMessageRecipientToTextStorageCommand()
            : base(CommandID, Properties.Resources.NewMessageReceiverToTextStorageCommandName,
                              Properties.Resources.NewMessageReceiverToTextStorageCommandDescription,
                              Properties.Resources.MainGroupName,
                              Properties.Resources.NewMessageCommandSubGroupName)
        { 
        }

        /// <summary>
        /// Nothing is done when no message window is active.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.IMessageWindow window = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            if (window != null)
            {
                string recipientPhoneNr = Document.TextMessageHandler.CurrentNewMessage.GetMainReceiverName();

                // Add name of contact
                Contact c = Document.TextMessageHandler.TextMessagingContactsDocument.Contacts.GetContactByAddressOrName(recipientPhoneNr);
                // AddSMSRecipientCommand matches the active window's text against contact numbers
                // and names, so either value written here can be read back as a recipient.
                if (c != null)
                {
                    // Setting Text replaces everything the window held before.
                    window.Text = c.Name;
                }
                else
                {
                    window.Text = recipientPhoneNr;
                }
               
            }
        }
    }
}
