/*
 * A modal command dialog that collects a page set list file path and a content context name, and
 * exposes both as read-only properties. The constructor seeds the text box and chooser from the
 * caller's current values. The browse button can replace the path from a file dialog, and the
 * chooser's validity event switches the OK button on and off. Callers read ContextName and
 * PageSetListFilePath once the dialog has closed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.Utilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
	/// <summary>
	/// Summary description for SetSelectedPageSetListDialog.
	/// </summary>
	public class SetSelectedPageSetListDialog : CommandDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1; 
		private System.Windows.Forms.TextBox _pageSetListTextBox;
		private System.Windows.Forms.Button _browseListButton;
		private LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl _contentContextChooserUserControl;
		/// <summary>
		/// Used only by the browse button; its settings are applied from the form's resources in
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog _openFileDialog;
		private System.Windows.Forms.Label label2;
		
		/// <summary>
		/// The contexts offered in the chooser come from contextsProvider; filePath and contextName
		/// are shown as the starting values.
		/// </summary>
		public SetSelectedPageSetListDialog(string filePath, string contextName, IContentContextCollectionProvider contextsProvider)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			_pageSetListTextBox.Text = filePath;
			// The context list is filled before the saved name is selected, so the name is applied
			// to a populated chooser.
			_contentContextChooserUserControl.PopulateContentContext(true, contextsProvider);
			_contentContextChooserUserControl.SelectedContentContextName = contextName;
		}

		/// <summary>
		/// Reads the chooser's selection at the moment of the call rather than a value stored when
		/// OK was pressed.
		/// </summary>
		public string ContextName
		{
			get
			{
				return _contentContextChooserUserControl.SelectedContentContextName;
			}
		}

		public string PageSetListFilePath
		{
			get
			{
				// Returns the text as typed or browsed, with no check that the file exists.
				return this._pageSetListTextBox.Text;
			}
		}

		private void _contentContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid)
		{
			// OK is enabled only while the chooser reports a valid context, so ContextName is read
			// only after a valid choice.
			_okButton.Enabled = isValid;
		}

		private void _browseListButton_Click(object sender, System.EventArgs e)
		{
			// Cancelling the file dialog leaves the text box unchanged.
			if(_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				_pageSetListTextBox.Text = _openFileDialog.FileName;
			}
		}

		/// <summary>
		/// The designer container is disposed only when disposing is true; base disposal runs in
		/// both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetSelectedPageSetListDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._pageSetListTextBox = new System.Windows.Forms.TextBox();
            this._browseListButton = new System.Windows.Forms.Button();
            this._contentContextChooserUserControl = new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _pageSetListTextBox
            // 
            resources.ApplyResources(this._pageSetListTextBox, "_pageSetListTextBox");
            this._pageSetListTextBox.Name = "_pageSetListTextBox";
            // 
            // _browseListButton
            // 
            resources.ApplyResources(this._browseListButton, "_browseListButton");
            this._browseListButton.Name = "_browseListButton";
            this._browseListButton.UseVisualStyleBackColor = true;
            this._browseListButton.Click += new System.EventHandler(this._browseListButton_Click);
            // 
            // _contentContextChooserUserControl
            // 
            resources.ApplyResources(this._contentContextChooserUserControl, "_contentContextChooserUserControl");
            this._contentContextChooserUserControl.Name = "_contentContextChooserUserControl";
            this._contentContextChooserUserControl.SelectedContentContextName = "";
            this._contentContextChooserUserControl.ContentContextChangedValidityEvent += new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._contentContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // _openFileDialog
            // 
            resources.ApplyResources(this._openFileDialog, "_openFileDialog");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SetSelectedPageSetListDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._browseListButton);
            this.Controls.Add(this._pageSetListTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._contentContextChooserUserControl);
            this.Name = "SetSelectedPageSetListDialog";
            this.Controls.SetChildIndex(this._contentContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._pageSetListTextBox, 0);
            this.Controls.SetChildIndex(this._browseListButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion		
	}
}
