/*
 * Selects an attachment of the selected message when the user presses one of the attachment list
 * buttons. The button's list index is used as the attachment index in the email document. The
 * command has no properties or dialog and is marked as usable from buttons only.
 */
using System;
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Actions
{
	class SelectedMessageAttachmentListSelectAttachmentCommand : PluginCommandClass<EmailDocument>
	{
		public const string CommandID = "{3C34ED64-EA32-413a-BCB8-AB3F7E082CD8}";

		public SelectedMessageAttachmentListSelectAttachmentCommand() : base(
			CommandID,
			Resources.SelectedMessageAttachmentListSelectAttachmentCommandName,
			Resources.SelectedMessageAttachmentListSelectAttachmentCommandDescription,
			Resources.CommandGroupName,
			Resources.SelectedMessageCommandSubGroupName)
		{
			ConnectedButtonTypeIDs = new List<string>();
			// Connecting the attachment list button type is what lets those buttons trigger this
			// command.
			ConnectedButtonTypeIDs.Add(ButtonTypes.SelectedMessage.SelectedMessageAttachmentListButtonType.ButtonTypeID);
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			DisplayButton buttonClicked = Plugin.DisplayDocument.PressedButton;

			// Without a pressed button, the command does nothing.
			if (buttonClicked != null)
			{
				// Presses on buttons of any other type are ignored, so only attachment list
				// buttons change the selection.
				if (buttonClicked.ButtonType.ButtonTypeID.Equals(ButtonTypes.SelectedMessage.SelectedMessageAttachmentListButtonType.ButtonTypeID))
				{
					// The button's position in the list is passed straight through as the
					// attachment index.
					Document.SelectAttachment(buttonClicked.ButtonType.ListIndex);
				}
			}
		}
	}
}
