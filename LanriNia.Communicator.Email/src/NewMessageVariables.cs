/*
 * Two plugin variables mirror the subject and the body text of the document's current new message.
 * Each starts with an empty value. Whenever the document raises MessageCreated, each copies the
 * new message's value and subscribes to that message's change event, so later edits flow into the
 * variable. SyncFromVariable goes the other way and writes the variable's value into the message.
 * It reads CurrentNewMessage, so a message must have been created first.
 */
using System;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email
{
	class NewMessageSubjectVariable : PluginVariableClass
	{
		public NewMessageSubjectVariable(EmailDocument document)
			: base(VariableID, Resources.NewMessageSubjectVariableName)
		{
			SetValue("", false);
			_document = document;
			_document.MessageCreated += _document_MessageCreated;
		}

		void _document_MessageCreated(object sender, EventArgs eventArgs)
		{
			SetValue(_document.CurrentNewMessage.Subject, true);
			// Hooked for each created message, so later subject edits keep the variable current.
			_document.CurrentNewMessage.NewMessageSubjectChanged += CurrentNewMessage_NewMessageSubjectChanged;
		}

		void CurrentNewMessage_NewMessageSubjectChanged(object sender, EventArgs eventArgs)
		{
			SetValue(_document.CurrentNewMessage.Subject, true);
		}

		internal void SyncFromVariable()
		{
			// Unhooked around the write so setting Subject doesn't raise the handler and copy the
			// value straight back into the variable.
			_document.CurrentNewMessage.NewMessageSubjectChanged -= CurrentNewMessage_NewMessageSubjectChanged;
			string value = GetValue(true);
			_document.CurrentNewMessage.Subject = value;
			_document.CurrentNewMessage.NewMessageSubjectChanged += CurrentNewMessage_NewMessageSubjectChanged;
		}

		public const string VariableID = "{67E7694A-C18E-484b-9126-74AB03CE266F}";

		EmailDocument _document;
	}

	class NewMessageTextVariable : PluginVariableClass
	{
		public NewMessageTextVariable(EmailDocument document)
			: base(VariableID, Resources.NewMessageTextVariableName)
		{
			SetValue("", false);
			_document = document;
			_document.MessageCreated += DocumentMessageCreated;
		}

		void DocumentMessageCreated(object sender, EventArgs eventArgs)
		{
			SetValue(_document.CurrentNewMessage.BodyText, true);
			_document.CurrentNewMessage.NewMessageBodyChanged += CurrentNewMessageNewMessageBodyChanged;
		}

		void CurrentNewMessageNewMessageBodyChanged(object sender, EventArgs eventArgs)
		{
			SetValue(_document.CurrentNewMessage.BodyText, true);
		}

		internal void SyncFromVariable()
		{
			// Same unhook, write, rehook order as the subject variable uses.
			_document.CurrentNewMessage.NewMessageBodyChanged -= CurrentNewMessageNewMessageBodyChanged;
			string value = GetValue(true);
			_document.CurrentNewMessage.BodyText = value;
			_document.CurrentNewMessage.NewMessageBodyChanged += CurrentNewMessageNewMessageBodyChanged;
		}

		public const string VariableID = "{EFDE4685-27B4-407a-A7D8-E1037C4D309B}";

		EmailDocument _document;
	}
}
