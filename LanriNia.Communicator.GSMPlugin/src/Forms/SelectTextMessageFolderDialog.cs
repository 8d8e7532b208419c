/*
 * Lets the user pick one text message folder from a single-select list and returns it through
 * Folder, with Inbox as the result when nothing is selected. Init overwrites each item's caption
 * with a localized name and tags it with the matching FolderType. Init runs on Load and again
 * inside the Folder setter, so a folder can be preselected before the form is shown.
 * Double-clicking an item closes the dialog with OK.
 */
using System;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.GSMPlugin.Forms
{
	internal partial class SelectTextMessageFolderDialog : CommandDialog
	{
		#region Constructor

		public SelectTextMessageFolderDialog()	{ InitializeComponent(); }
		
		#endregion

		#region Properties

		public LanriNia.Communicator.GSMContracts.FolderType Folder
		{
			get
			{
				if (folderList.SelectedItems.Count > 0)
					return (LanriNia.Communicator.GSMContracts.FolderType)folderList.SelectedItems[0].Tag;
              
				return LanriNia.Communicator.GSMContracts.FolderType.Inbox;
			}
			set
			{
				// Tags stay null until Init runs, so calling it here lets the loop below find a
				// match even when Load has not fired yet.
				Init();

				folderList.SelectedItems.Clear();

				for (int i = 0; i < folderList.Items.Count; i++)
				{
					if (folderList.Items[i].Tag != null)
						if ((LanriNia.Communicator.GSMContracts.FolderType)folderList.Items[i].Tag == value)
							folderList.Items[i].Selected = true;
				}
			}
		}
		#endregion

		#region Events

		private void SelectEmailFolderDialog_Load(object sender, System.EventArgs e)
		{
			Init();
		}

		private void Init()
		{
			folderList.Items[0].Text = Resources.FOLDER_INBOX;
			folderList.Items[1].Text = Resources.FOLDER_OUTBOX;
			folderList.Items[2].Text = Resources.FOLDER_DELETED;
			folderList.Items[3].Text = Resources.FOLDER_SENT;
			folderList.Items[4].Text = Resources.FOLDER_DRAFTS;

			folderList.Items[0].Tag = LanriNia.Communicator.GSMContracts.FolderType.Inbox;
			folderList.Items[1].Tag = LanriNia.Communicator.GSMContracts.FolderType.Outbox;
			folderList.Items[2].Tag = LanriNia.Communicator.GSMContracts.FolderType.Deleted;
			folderList.Items[3].Tag = LanriNia.Communicator.GSMContracts.FolderType.Sent;
			folderList.Items[4].Tag = LanriNia.Communicator.GSMContracts.FolderType.Drafts;
		}

		private void folderList_DoubleClick(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		#endregion
	}
}
