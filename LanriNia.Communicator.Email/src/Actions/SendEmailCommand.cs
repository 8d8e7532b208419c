/*
 * Composes and sends an email in one step. Execute reads the receiver, subject and body settings
 * and creates a blank new message. It fills in the subject and body, then resolves the receiver
 * against the contacts document. Finally it moves the message to the outbox and starts a
 * send-and-receive. ShowDialog edits the four properties and offers the contact list to the
 * dialog. GetDetails builds a one-line summary from the same properties.
 */
using System;
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;

namespace LanriNia.Communicator.Email.Actions
{
	class SendEmailCommand : PluginCommandClass<EmailDocument>
	{
		public const string CommandID = "{5707B81A-271F-4eb3-AB88-B5CBA72517BC}";

		public const string BodyFromMessageWindowPropertyName = "BodyFromMessageWindow";
		public const string SubjectPropertyName = "Subject";
		public const string BodyPropertyName = "Body";
		public const string ReceiverPropertyName = "Receiver";

		public SendEmailCommand() : base(
			CommandID,
			Resources.SendEmailCommandName,
			Resources.SendEmailCommandDescription,
			Resources.CommandGroupName,
			Resources.GeneralCommandSubGroupName)
		{
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			// The fallback is true, so unless this is set to false the body comes from the active
			// message window's text. In that case the stored "Body" property is ignored.
			bool bodyFromMessageWindow = GetPropertyValue(properties, BodyFromMessageWindowPropertyName, true);
			string subject = GetPropertyValue(properties, SubjectPropertyName, "");
			string receiver = GetPropertyValue(properties, ReceiverPropertyName, "");
			string body;
			if (bodyFromMessageWindow)
			{
				body = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
			}
			else
			{
				body = GetPropertyValue(properties, BodyPropertyName, "");
			}

			// The blank message must be created first, because the following lines fill in
			// CurrentNewMessage.
			Document.CreateNewMessage(EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank);
			Document.CurrentNewMessage.Subject = subject;
			Document.CurrentNewMessage.BodyText = body;

			Contact contact;
			// A receiver containing "@" is treated as an address and is always added as a
			// recipient. The contact lookup only supplies a display name, which stays empty when
			// no contact matches.
			if (receiver.Contains("@"))
			{
				contact = Document.ContactsDocument.Contacts.GetContactByAddress(receiver);
				string name = "";
				if (contact != null)
				{
					name = contact.Name;
				}
				Document.CurrentNewMessage.AddRecipient(name, receiver, RECIPIENT_TYPE.RT_NORMAL);
			}
			else
			{
				// Otherwise the receiver is treated as a contact name. If no contact matches, no
				// recipient is added, yet the message is still moved to the outbox and sent.
				contact = Document.ContactsDocument.Contacts.GetContactByName(receiver);
				if (contact != null)
				{
					Document.CurrentNewMessage.AddRecipient(contact.Name, contact.EmailAddress, RECIPIENT_TYPE.RT_NORMAL);
				}
			}
			// The message is moved to the outbox before the send-and-receive is started.
			Document.MoveNewMessageToOutbox();
			Document.SendAndReceiveInDisplay(new IntPtr(Plugin.DisplayDocument.Application.Tools.Window.hWnd));
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			SendEmailDialog dialog = new SendEmailDialog();
			dialog.DialogText = Name;
			dialog.BodyFromMessageWindow = GetPropertyValue(properties, BodyFromMessageWindowPropertyName, true);
			dialog.Subject = GetPropertyValue(properties, SubjectPropertyName, "");
			dialog.Receiver = GetPropertyValue(properties, ReceiverPropertyName, "");
			dialog.Body = GetPropertyValue(properties, BodyPropertyName, "");
			// The dialog receives the contacts collection, which lets it offer existing contacts
			// as receivers.
			dialog.Contacts = Document.ContactsDocument.Contacts;

			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				properties.Clear();
				// The flag is stored through bool.ToString, which gives "True" or "False".
				properties.Add(new PropertyClass(BodyFromMessageWindowPropertyName, dialog.BodyFromMessageWindow.ToString()));
				properties.Add(new PropertyClass(SubjectPropertyName, dialog.Subject));
				properties.Add(new PropertyClass(ReceiverPropertyName, dialog.Receiver));
				properties.Add(new PropertyClass(BodyPropertyName, dialog.Body));
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			bool bodyFromMessageWindow = GetPropertyValue(properties, BodyFromMessageWindowPropertyName, true);
			string subject = GetPropertyValue(properties, SubjectPropertyName, "");
			string receiver = GetPropertyValue(properties, ReceiverPropertyName, "");
			string body = GetPropertyValue(properties, BodyPropertyName, "");

			// Parts are joined with ", " and empty receiver or subject parts are skipped. For
			// example, receiver "bob", subject "Hi" and body taken from the window give the To
			// text, then the Subject text, then the message-window text.
			string details = "";
			if (receiver != "")
			{
				details += String.Format(Resources.SendMessageCommandTo, receiver);
			}

			if (subject != "")
			{
				if (details != "")
				{
					details += ", ";
				}
				details += String.Format(Resources.SendMessageCommandSubject, subject);
			}

			// The body part is always appended, so a separator is added whenever anything comes
			// before it.
			if (details != "")
			{
				details += ", ";
			}

			if (bodyFromMessageWindow)
			{
				details += String.Format(Resources.SendMessageCommandMessageFromMessageWindow);
			}
			else
			{
				// The body is shortened with Utils.CutToLastWordOrFirstSentence before it goes
				// into the summary.
				details += String.Format(Resources.SendMessageCommandMessage, Utils.CutToLastWordOrFirstSentence(body));
			}

			return details;
		}
	}
}
