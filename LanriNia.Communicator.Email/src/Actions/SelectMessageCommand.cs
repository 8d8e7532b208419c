/*
 * Selects a message from a press on any column of an email folder list row. The constructor
 * registers the folder-list button types as connected and marks the command as button-only.
 * Execute reads the pressed button from the display document, checks its type against that same
 * list, and passes the button type's list index to the document's SelectMessage.
 */
using System;
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.Actions
{
	/// <summary>
	/// Selects the message whose row was pressed on any of the message list button types below.
	/// </summary>
	class SelectMessageCommand : PluginCommandClass<EmailDocument>
	{
		public const string CommandID = "{A5088425-22E7-44b9-AD6B-E0A37585BF5B}";

		public SelectMessageCommand() : base(
			CommandID,
			Resources.SelectMessageCommandName,
			Resources.SelectMessageCommandDescription,
			Resources.CommandGroupName,
			Resources.EmailFolderCommandSubGroupName)
		{
			// Every column of a row is listed, so a press anywhere on the row selects its message;
			// a button type left out here is ignored by Execute.
			ConnectedButtonTypeIDs = new List<string>();
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderMessageButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderSenderButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderReceivedDateButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderSubjectButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderSentDateButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderSenderPictureButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderBackgroundButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderStatusButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderAttachmentButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderReceiversButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(ButtonTypes.EmailFolder.EmailFolderReceiverPictureButtonType.ButtonTypeID);

			// Execute can act only on a pressed button, so the command is marked as button-only.
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			DisplayButton buttonClicked = Plugin.DisplayDocument.PressedButton;

			// A run with no pressed button does nothing.
			if (buttonClicked != null)
			{
				// The pressed button's list index is taken as the message position only for the
				// connected types; any other button does nothing.
				if (ConnectedButtonTypeIDs.Contains(buttonClicked.ButtonType.ButtonTypeID))
				{
					// The list index is passed unchanged, so the document must read it as the
					// row's position in the displayed list.
					Document.SelectMessage(buttonClicked.ButtonType.ListIndex);
				}
			}
		}
	}
}
