/*
 * Shows four ways of starting a new message as a single-select list and reports the chosen one
 * through Option, falling back to a blank message when nothing is selected. The constructor
 * creates four empty items, then gives each one a localized caption and an enum tag by index.
 * Option reads and writes the selection by comparing against those tags. Double-clicking an item
 * accepts the dialog as if OK were pressed.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.Forms
{
	internal class CreateNewMessageDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		private System.Windows.Forms.ListView optionList;
		private System.ComponentModel.IContainer components;

		public CreateNewMessageDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Four placeholder items must exist before InitializeOptionList runs, because it
			// addresses items 0 to 3 by index.
			optionList.Items.Add(new ListViewItem());
			optionList.Items.Add(new ListViewItem());
			optionList.Items.Add(new ListViewItem());
			optionList.Items.Add(new ListViewItem());

			InitializeOptionList();
		}

		/// <summary>
		/// Setting a value that no tag holds leaves nothing selected, so reading it back then
		/// yields CreateNewMessageAsBlank.
		/// </summary>
		internal CreateNewMessageOption Option
		{
			get
			{
				if (optionList.SelectedItems.Count > 0)
					return (CreateNewMessageOption)optionList.SelectedItems[0].Tag;
				else
					return CreateNewMessageOption.CreateNewMessageAsBlank;
			}
			set
			{
				optionList.SelectedItems.Clear();
				optionList.Focus();
				optionList.Select();

				for (int i = 0; i < optionList.Items.Count; i++)	
				{
					// Stops at the first item whose tag equals value; for example,
					// CreateNewMessageAsReply selects item 2.
					if (value.CompareTo(optionList.Items[i].Tag) == 0)
					{
						optionList.Items[i].Selected = true;
						break;
					}
				}
				optionList.Focus();

			}
		}

		private void InitializeOptionList()
		{
			// Caption and tag share an index, so item i's text must describe the option stored in
			// its Tag.
			optionList.Items[0].Text = Resources.CreateNewMessageCommandDetailAsBlank;
			optionList.Items[1].Text = Resources.CreateNewMessageCommandDetailAsForward;
			optionList.Items[2].Text = Resources.CreateNewMessageCommandDetailAsReply;
			optionList.Items[3].Text = Resources.CreateNewMessageCommandDetailEdit;


			optionList.Items[0].Tag = CreateNewMessageOption.CreateNewMessageAsBlank;
			optionList.Items[1].Tag = CreateNewMessageOption.CreateNewMessageAsForward;
			optionList.Items[2].Tag = CreateNewMessageOption.CreateNewMessageAsReply;
			optionList.Items[3].Tag = CreateNewMessageOption.CreateNewMessageAsEdit;
		}

		private void CreateNewMessageDialog_Load(object sender, System.EventArgs e)
		{

		}

		private void optionList_DoubleClick(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}



		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewMessageDialog));
			this.optionList = new System.Windows.Forms.ListView();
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
			// optionList
			// 
			this.optionList.HideSelection = false;
			resources.ApplyResources(this.optionList, "optionList");
			this.optionList.MultiSelect = false;
			this.optionList.Name = "optionList";
			this.optionList.UseCompatibleStateImageBehavior = false;
			this.optionList.View = System.Windows.Forms.View.List;
			this.optionList.DoubleClick += new System.EventHandler(this.optionList_DoubleClick);
			// 
			// CreateNewMessageDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.optionList);
			this.Name = "CreateNewMessageDialog";
			this.Load += new System.EventHandler(this.CreateNewMessageDialog_Load);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this.optionList, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
