/*
 * A plugin command that switches the text message view to one folder, such as Inbox, Outbox, Sent,
 * Drafts or Deleted. The folder is stored as the integer value of FolderType under one property.
 * ShowDialog writes that property from the user's choice. Execute passes the folder to the text
 * message handler, and GetDetails maps it to a resource string. Both read it with Inbox as the
 * default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMContracts;

using LanriNia.Communicator.GSMPlugin.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class SelectTextMessageFolderCommand : PluginCommandClass<GSMDocument>
    {
        /// <summary>
        /// Key for the stored folder; all three overrides use it.
        /// </summary>
        public const string FolderPropertyName = "Folder";
        public const string CommandID = "{FFAA803A-290F-4269-BC19-1FAA2AA5A2F1}";

        public SelectTextMessageFolderCommand()
            : base(CommandID, Resources.SelectEmailFolderCommandName, Resources.SelectEmailFolderCommandDescription, Resources.MainGroupName, Resources.EmailFolderCommandSubGroupName)
        {
            // The command both has a dialog and is connected to one button type through the list
            // set up below.
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add("{0689FED3-A70A-4fef-9461-A7B767C920BE}");
        }

        public override void Execute(List<IProperty> properties)
        {
            // A missing property selects the Inbox; the stored integer is cast straight to
            // FolderType without range checking.
            FolderType folder = (FolderType)GetPropertyValue(properties, FolderPropertyName, (int)FolderType.Inbox);

            Document.TextMessageHandler.SelectFolder(folder);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // Create a new dialog
            SelectTextMessageFolderDialog dialog = new SelectTextMessageFolderDialog();

            // Init the dialog with the current property values
            dialog.DialogText = Name;
            // The dialog title is set before the property read, so a failing read still leaves the
            // dialog titled.
            try
            {                
                // If the stored value cannot be read, the exception is shown and the dialog keeps
                // its own initial folder.
                dialog.Folder = (FolderType)GetPropertyValue(properties, FolderPropertyName, (int)FolderType.Inbox);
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
            // After clearing, only the folder entry remains, saved as its integer text.
            properties.Add(new PropertyClass(FolderPropertyName, ((int)dialog.Folder).ToString()));
            
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            FolderType folderType = 
                (FolderType)GetPropertyValue(properties, FolderPropertyName, (int)FolderType.Inbox);

            // Each known folder maps to its localized name, so a stored Sent value shows the Sent
            // resource text.
            switch (folderType)
            {
                case FolderType.Inbox:
                    return Resources.FOLDER_INBOX;
                case FolderType.Outbox:
                    return Resources.FOLDER_OUTBOX;
                case FolderType.Sent:
                    return Resources.FOLDER_SENT;
                case FolderType.Drafts:
                    return Resources.FOLDER_DRAFTS;
                case FolderType.Deleted:
                    return Resources.FOLDER_DELETED;               
                default:
                    // An integer that matches no folder gives empty details.
                    return String.Empty;
            }
        }
    }
}
