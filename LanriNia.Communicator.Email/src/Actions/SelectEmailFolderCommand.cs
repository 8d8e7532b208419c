/*
 * Lets the user pick a mail folder and makes the email document switch to it. ShowDialog stores
 * the choice as the folder enum's integer value under the "Folder" property. Execute casts that
 * value back and passes it to Document.SelectFolder. GetDetails turns the same value into a
 * localized folder name.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;

namespace LanriNia.Communicator.Email.Actions
{
	class SelectEmailFolderCommand : PluginCommandClass<EmailDocument>
	{
		public const string FolderPropertyName = "Folder";
		public const string CommandID = "{D2DFCD85-FD7D-4d69-BA11-49FDFBB136F2}";

		public SelectEmailFolderCommand() : base(
			CommandID,
			Resources.SelectEmailFolderCommandName,
			Resources.SelectEmailFolderCommandDescription,
			Resources.CommandGroupName,
			Resources.EmailFolderCommandSubGroupName)
		{
			HasDialog = true;
			
			// Links this command to the folder size button type.
			ConnectedButtonTypeIDs = new List<string>();
			ConnectedButtonTypeIDs.Add(ButtonTypes.FolderSizeButtonType.ButtonTypeID);
		}

		public override void Execute(List<IProperty> properties)
		{
			// FT_INBOX is passed as the fallback value, so a missing "Folder" property selects the
			// inbox.
			FOLDER_TYPES folder = (FOLDER_TYPES)GetPropertyValue(properties, FolderPropertyName, (int)FOLDER_TYPES.FT_INBOX);

			Document.SelectFolder(folder);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			SelectEmailFolderDialog dialog = new SelectEmailFolderDialog();
			dialog.DialogText = Name;
			dialog.Folder = (FOLDER_TYPES)GetPropertyValue(properties, FolderPropertyName, (int)FOLDER_TYPES.FT_INBOX);
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The list is cleared first so the saved settings hold exactly one "Folder" entry.
				// Earlier values are not kept alongside it.
				properties.Clear();
				// The enum is saved as its integer string, which is the form the GetPropertyValue
				// calls in this class read back and cast to FOLDER_TYPES.
				properties.Add(new PropertyClass(FolderPropertyName, ((int)dialog.Folder).ToString()));
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			FOLDER_TYPES folder = (FOLDER_TYPES)GetPropertyValue(properties, FolderPropertyName, (int)FOLDER_TYPES.FT_INBOX);
			switch (folder)
			{
				case FOLDER_TYPES.FT_INBOX:
					return Resources.FOLDER_INBOX;
				case FOLDER_TYPES.FT_OUTBOX:
					return Resources.FOLDER_OUTBOX;
				case FOLDER_TYPES.FT_SENT:
					return Resources.FOLDER_SENT;
				case FOLDER_TYPES.FT_DRAFTS:
					return Resources.FOLDER_DRAFTS;
				case FOLDER_TYPES.FT_DELETED:
					return Resources.FOLDER_DELETED;
				// Only the five folders listed above have a label. Any other stored integer
				// produces an empty details string rather than an error.
				default:
					return string.Empty;
			}
		}
	}
}
