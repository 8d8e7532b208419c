/*
 * Adds recipients to the message being composed, with the recipient kind (normal, CC or BCC) kept
 * as an integer property named RecipientType. ShowDialog edits that property and GetDetails
 * reports it. When a contact-list-entry button is pressed, Execute adds the contact at that
 * button's list index. Otherwise it parses the text of the active message window into addresses
 * and contact names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using EE = LanriNia.Communicator.EmailEngine;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class AddRecipientCommand : PluginCommandClass<EmailDocument>
    {
        /// <summary>
        /// Property key under which the recipient kind is stored as the integer value of
        /// EE.RECIPIENT_TYPE written as a string; Execute, ShowDialog and GetDetails all fall back
        /// to RT_NORMAL when it is absent.
        /// </summary>
        public const string RecipientTypeName = "RecipientType";
        public const string CommandID = "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}";

        public AddRecipientCommand() : base(AddRecipientCommand.CommandID, Resources.AddRecipientCommandName, Resources.AddRecipientCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
            // Marks the command as configurable, so the ShowDialog override below is the place
            // where RecipientType gets set.
            this.HasDialog = true;

            // connect the button type "Contact List Entry" to the command.  That should 
            // make it available to drag and drop onto the button.
            this.ConnectedButtonTypeIDs = new List<string>() { 
                "{E6A658DB-6DE9-4e29-B14A-94FC5EC0C162}"
            };
        }

        public override void Execute(List<IProperty> properties)
        {
            var db = this.Plugin.DisplayDocument.PressedButton;

            var rt = GetPropertyValue(properties, AddRecipientCommand.RecipientTypeName, (int)EE.RECIPIENT_TYPE.RT_NORMAL);

            // A value of -1 means no contact-list button was pressed; any index of 0 or more takes
            // the contact-list path instead of parsing the message window.
            var contactListEntry = -1;
            if (db != null)
            {
                // only set the addresss to the pressed button if the button is a 
                // contact list entry button type.
                if (db.ButtonType.ButtonTypeID == "{E6A658DB-6DE9-4e29-B14A-94FC5EC0C162}")
                {
                    // The button's list index picks which contact-list entry it represents, so the
                    // first entry button gives 0.
                    contactListEntry = db.ButtonType.ListIndex;
                }
            }

            Contact contact;
            if(contactListEntry >= 0)
            {
                contact = Document.ContactsDocument.GetContactListEntry(contactListEntry);
                // An index with no contact behind it adds nothing and does not fall back to the
                // message window text.
                if (contact != null)
                {
                    Document.CurrentNewMessage.AddRecipient(contact.Name, contact.EmailAddress, (EE.RECIPIENT_TYPE)rt);
                }
            }
            else
            {
                var mw = this.Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
                // With no active message window there is nothing to parse, so no recipient is
                // added.
                if (mw == null)
                    return;
                var messageWindowText = mw.Text;

                var splits = messageWindowText.Split(';');
                foreach(var split in splits)
                {
                    var s = split.Trim();
                    // Each piece is tried as an address first and only then as a contact name, so
                    // a piece that matches both resolves to the contact found by address.
                    contact = Document.ContactsDocument.Contacts.GetContactByAddress(s);
                    if (contact == null)
                    {
                        contact = Document.ContactsDocument.Contacts.GetContactByName(s);
                    }
                    if (contact == null)
                    {
                        // Text that matches no contact is added with an empty display name, and
                        // only when it contains an at sign; a plain unknown name such as "Bob" is
                        // dropped.
                        if (split.Contains("@")) Document.CurrentNewMessage.AddRecipient("", s, (EE.RECIPIENT_TYPE)rt);
                    }
                    else
                    {
                        Document.CurrentNewMessage.AddRecipient(contact.Name, contact.EmailAddress, (EE.RECIPIENT_TYPE)rt);
                    }
                }
            }
        }

        /// <summary>
        /// Preloads the dialog with the stored kind. On OK it replaces the whole property list with
        /// a single RecipientType entry and returns true. On cancel it returns false and leaves the
        /// list untouched.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            var frm = new AddRecipientDialog();
            frm.DialogText = this.Name;

            // set the dialog values
            frm.RecipientType = (EE.RECIPIENT_TYPE)GetPropertyValue(properties, AddRecipientCommand.RecipientTypeName, (int)EE.RECIPIENT_TYPE.RT_NORMAL);

            // display the dialog
            DialogResult dr = frm.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // update with dialog values
                properties.Clear();
                properties.Add(new PropertyClass(AddRecipientCommand.RecipientTypeName, ((int)frm.RecipientType).ToString()));

                return true;
            }
            else
            {
                // cancel
                return false;
            }
        }

        /// <summary>
        /// Turns the stored kind into its resource label; any integer outside the three known kinds
        /// yields an empty string.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            var pv = this.GetPropertyValue(properties, AddRecipientCommand.RecipientTypeName, (int)EE.RECIPIENT_TYPE.RT_NORMAL);

            switch ((EE.RECIPIENT_TYPE)pv)
            {
                case EE.RECIPIENT_TYPE.RT_NORMAL:
                    return Resources.RecipientNormal;
                case EE.RECIPIENT_TYPE.RT_CC:
                    return Resources.RecipientCC;
                case EE.RECIPIENT_TYPE.RT_BCC:
                    return Resources.RecipientBCC;
                default:
                    return string.Empty;
            }
        }
    }
}
