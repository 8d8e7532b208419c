/*
 * Speaks the currently selected message through the host's speech controller. The spoken text is
 * built from a template containing %-codes. When no message is selected, a separate text is spoken
 * instead. Both texts and a wait-until-finished flag are stored as properties, with localized
 * defaults where they are absent. ShowDialog edits all three properties, and GetDetails shows the
 * two texts.
 */
using System;
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities.DateTimeFormat;

namespace LanriNia.Communicator.Email.Actions
{
	class SpeakSelectedMessageCommand : PluginCommandClass<EmailDocument>
	{
		public const string CommandID = "{7BBF1FDB-7415-4442-8B01-27D1478F932E}";

		public const string MessageSelectedStringProperty = "SpeakSelectedMessageString";
		public const string NoMessageSelectedStringProperty = "SpeakSelectedMessageNonSelecected";
		public const string WaitUntilFinishedProperty = "SpeakSelectedMessageWaitUntilFinished";

		public SpeakSelectedMessageCommand() : base(
			CommandID,
			Resources.SpeakSelectedMessageCommandName,
			Resources.SpeakSelectedMessageCommandDescription,
			Resources.CommandGroupName,
			Resources.SelectedMessageCommandSubGroupName)
		{
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			SelectedMessage message = Document.CurrentSelectedMessage;

			string messageSelectedString = GetPropertyValue(properties, MessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageText);
			string noMessageSelectedString = GetPropertyValue(properties, NoMessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageNonSelectedText);
			bool waitUntilFinished = GetPropertyValue(properties, WaitUntilFinishedProperty, false);

			// A negative index means no message is selected, so the alternative text is spoken and
			// the template is not used.
			if (message._index < 0)
			{
				Plugin.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(noMessageSelectedString, waitUntilFinished);
				return;
			}

			string msg = messageSelectedString;
			string speech = "";
			// Each pass copies the text before the next '%' and then consumes the code that
			// follows it, so msg shrinks on every pass.
			while (msg.Length > 0)
			{
				int charIndex = msg.IndexOf('%');
				// When no '%' is left, or '%' is the last character, the rest of the template is
				// copied literally and the loop ends.
				if (charIndex == -1 || charIndex == msg.Length - 1 || msg.Length == 1)
				{
					speech += msg;
					break;
				}
				// Codes are s for subject, b for body, f for sender, p for a pause, d for the date
				// and r for a relative date.
				char charReplacer = msg[charIndex + 1];
				if (charReplacer == 's')
				{
					speech += msg.Substring(0, charIndex);
					speech += message.Subject;
					msg = msg.Substring(charIndex + 2);
				}
				else if (charReplacer == 'b')
				{
					speech += msg.Substring(0, charIndex);
					speech += message.BodyText;
					msg = msg.Substring(charIndex + 2);
				}
				else if (charReplacer == 'f')
				{
					speech += msg.Substring(0, charIndex);
					string name = Document.GetFriendlyRecipientName(message.FromAddr);
					// The friendly name found for the sender address is preferred. The raw From
					// text is used when no name is found.
					speech += string.IsNullOrEmpty(name) ? message.From : name;
					msg = msg.Substring(charIndex + 2);
				}
				
				else if (charReplacer == 'p') // pause
				{
					speech += msg.Substring(0, charIndex);
					// A pause adds a period unless the text so far already ends with one, then
					// starts a new line. For example, "From %f%p%s" with sender Ann and subject Hi
					// gives "From Ann.", a newline, then "Hi".
					if (!speech.Trim().EndsWith("."))
						speech += ".";
					speech += Environment.NewLine;
					msg = msg.Substring(charIndex + 2);
				}
				else if (charReplacer == 'd')
				{
					speech += msg.Substring(0, charIndex);
					DateTime dt;
					// Date is held as a string. If it cannot be parsed, it is spoken as is rather
					// than formatted.
					bool parsed = DateTime.TryParse(message.Date, out dt);
					if (parsed)
					{
						// The parsed date is converted to local time before it is formatted for
						// speech.
						speech += DateTimeFormatter.Instance.GetNiceDateOrTimeString(dt.ToLocalTime());
					}
					else
					{
						speech += message.Date;
					}
					msg = msg.Substring(charIndex + 2);
				}
				else if (charReplacer == 'r')
				{
					speech += msg.Substring(0, charIndex);
					DateTime dt;
					bool parsed = DateTime.TryParse(message.Date, out dt);
					if (parsed)
					{
						speech += DateTimeFormatter.Instance.GetRelativeDateOrTimeString(dt.ToLocalTime());
					}
					else
					{
						speech += message.Date;
					}
					msg = msg.Substring(charIndex + 2);
				}
				else
				{
					// For an unknown code only the '%' is kept, and scanning resumes at the next
					// character. So "50%!" is spoken unchanged, and "%%s" gives "%" followed by
					// the subject.
					speech += msg.Substring(0, charIndex + 1);
					msg = msg.Substring(charIndex + 1);
				}
			}

			Plugin.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(speech, waitUntilFinished);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			SpeakSelectedMessageDialog dialog = new SpeakSelectedMessageDialog();
			dialog.DialogText = Name;
			dialog.MessageSelectedText = GetPropertyValue(properties, MessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageText);
			dialog.NoMessageSelectedText = GetPropertyValue(properties, NoMessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageNonSelectedText);
			dialog.WaitUntilFinished = GetPropertyValue(properties, WaitUntilFinishedProperty, false);

			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				properties.Clear();
				properties.Add(new PropertyClass(MessageSelectedStringProperty, dialog.MessageSelectedText));
				properties.Add(new PropertyClass(NoMessageSelectedStringProperty, dialog.NoMessageSelectedText));
				// The wait flag is stored through Convert.ToString, which gives "True" or "False".
				properties.Add(new PropertyClass(WaitUntilFinishedProperty, Convert.ToString(dialog.WaitUntilFinished)));
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			string messageSelected = GetPropertyValue(properties, MessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageText);
			string noMessageSelected = GetPropertyValue(properties, NoMessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageNonSelectedText);

			// The details list the selected-message text and the no-selection text, joined by a
			// comma.
			return messageSelected + ", " + noMessageSelected;
		}
	}
}
