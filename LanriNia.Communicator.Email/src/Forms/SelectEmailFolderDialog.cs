/*
 * Shows a list of five email folders (inbox, outbox, deleted, sent, drafts) and returns the chosen
 * one as a FOLDER_TYPES value through the Folder property. InitializeComponent builds the five
 * list items from resources. Init then replaces their captions with localized strings and stores
 * the matching FOLDER_TYPES value in each item's Tag. Both Load and the Folder setter run Init, so
 * a caller can preset the folder before showing the dialog. Double-clicking an item accepts the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.Email.Forms
{
	//------------------------------------------------------------------------------
	/// <summary>
	/// <p>
	/// Dialogi näyttää sähköpostin seuraavista kansioista seuraavassa 
	/// järjestyksessä : 
	/// </p>
	/// <ol>
	/// <li>SAPI_FOLDER_INBOX</li>
	/// <li>SAPI_FOLDER_OUTBOX</li>
	/// <li>SAPI_FOLDER_DELETED</li>
	/// <li>SAPI_FOLDER_SENT</li>
	/// <li>SAPI_FOLDER_DRAFTS</li>   
	/// </ol>
	/// <p>
	/// Näistä valitaan kuinka asettaa indexreset cmdline-komentoa varten 
	/// dialogiin annettavaksi kansion indexiksi
	/// </p>
	/// </summary>
	//------------------------------------------------------------------------------
	internal class SelectEmailFolderDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		/// <summary>
		/// Single-selection list whose item Tags hold FOLDER_TYPES values once Init has run; item
		/// positions follow the order Init assigns.
		/// </summary>
		private System.Windows.Forms.ListView folderList;
		private System.ComponentModel.IContainer components = null;

		//------------------------------------------------------------------------------
		/// <summary>
		/// Dialogin konstruktori
		/// </summary>
		//------------------------------------------------------------------------------
		public SelectEmailFolderDialog() : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//------------------------------------------------------------------------------
		/// <summary>
		/// Set/Get the selected folder
		/// </summary>
		/// <value>One of the values of <see cref="LanriNia.Communicator.EmailEngine">EmailEngine.FOLDER_TYPES</see></value>
		/// <returns>One of the values of <see cref="LanriNia.Communicator.EmailEngine">EmailEngine.FOLDER_TYPES</see></returns>
		//------------------------------------------------------------------------------
		public LanriNia.Communicator.EmailEngine.FOLDER_TYPES Folder
		{
			get
			{
				// MultiSelect is off, so at most one item is selected; with none selected the
				// getter falls back to the inbox.
				if (folderList.SelectedItems.Count > 0)
				{
					return (LanriNia.Communicator.EmailEngine.FOLDER_TYPES)(folderList.SelectedItems[0].Tag);
				}
				else
				{
					return LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_INBOX;
				}
			}
			set
			{
				// Init runs first so each item's Tag holds its FOLDER_TYPES value before the
				// comparison below; it only reassigns the same texts and tags, so calling it again
				// is harmless.
				Init();
				folderList.SelectedItems.Clear();
				// Compares as ints; if no item's Tag matches the value, the selection stays empty
				// and the getter then reports FT_INBOX.
				for (int i = 0; i < folderList.Items.Count; i++)
				{
					if ((int)folderList.Items[i].Tag == (int)value)
					{
						folderList.Items[i].Selected = true;
					}
				}
			}
		}

		private void SelectEmailFolderDialog_Load(System.Object sender, System.EventArgs e)
		{
			Init();
		}

		/// <summary>
		/// Addresses items 0 to 4 directly, so the list must hold five items in the order inbox,
		/// outbox, deleted, sent, drafts; adding or reordering items means changing these indexes
		/// and tags together.
		/// </summary>
		private void Init()
		{
			folderList.Items[0].Text = LanriNia.Communicator.Email.Properties.Resources.FOLDER_INBOX;
			folderList.Items[1].Text = LanriNia.Communicator.Email.Properties.Resources.FOLDER_OUTBOX;
			folderList.Items[2].Text = LanriNia.Communicator.Email.Properties.Resources.FOLDER_DELETED;
			folderList.Items[3].Text = LanriNia.Communicator.Email.Properties.Resources.FOLDER_SENT;
			folderList.Items[4].Text = LanriNia.Communicator.Email.Properties.Resources.FOLDER_DRAFTS;
			folderList.Items[0].Tag = LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_INBOX;
			folderList.Items[1].Tag = LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_OUTBOX;
			folderList.Items[2].Tag = LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_DELETED;
			folderList.Items[3].Tag = LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_SENT;
			folderList.Items[4].Tag = LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_DRAFTS;
		}

		private void folderList_DoubleClick(System.Object sender, System.EventArgs e)
		{
			// Double-click is a shortcut for OK: the caller sees DialogResult.OK and reads Folder,
			// which returns the selected item's folder.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectEmailFolderDialog));
			this.folderList = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// _cancelButton
			// 
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			// 
			// _okButton
			// 
			resources.ApplyResources(this._okButton, "_okButton");
			// 
			// folderList
			// 
			this.folderList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
				((System.Windows.Forms.ListViewGroup)(resources.GetObject("folderList.Groups")))});
			this.folderList.HideSelection = false;
			this.folderList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				((System.Windows.Forms.ListViewItem)(resources.GetObject("folderList.Items"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("folderList.Items1"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("folderList.Items2"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("folderList.Items3"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("folderList.Items4")))});
			resources.ApplyResources(this.folderList, "folderList");
			this.folderList.MultiSelect = false;
			this.folderList.Name = "folderList";
			this.folderList.UseCompatibleStateImageBehavior = false;
			this.folderList.View = System.Windows.Forms.View.List;
			this.folderList.DoubleClick += new System.EventHandler(this.folderList_DoubleClick);
			// 
			// SelectEmailFolderDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.folderList);
			this.Name = "SelectEmailFolderDialog";
			this.Load += new System.EventHandler(this.SelectEmailFolderDialog_Load);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this.folderList, 0);
			this.ResumeLayout(false);
		}
	}
}
