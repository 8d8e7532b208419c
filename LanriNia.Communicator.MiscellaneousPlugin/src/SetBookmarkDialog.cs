/*
 * Lets the user pick either the default bookmark, which is stored as a fixed marker string, or a
 * named bookmark typed into a text box. The constructor checks the radio button that matches the
 * previous name, and BookmarkName turns the current choice back into the typed text or the marker.
 * The text box is enabled only while the named option is checked.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
	/// <summary>
	/// Dialog for choosing between the default bookmark and a named bookmark.
	/// </summary>
	public class SetBookmarkDialog : CommandDialog
	{
		private System.ComponentModel.IContainer components;
		private RadioButton _defaultRadio;
		private RadioButton _namedRadio;
		private TextBox _nameTextBox;

		/// <summary>
		/// The chosen bookmark name, or the default bookmark name
		/// </summary>
		public string BookmarkName
		{
			get
			{
				if (_namedRadio.Checked)
					return _nameTextBox.Text;
				// The same marker is compared by the constructor here and by SetBookmark, so all
				// three must match.
				return "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}";
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="prevName">The previously stored bookmark name</param>
		public SetBookmarkDialog(string prevName)
		{
			InitializeComponent();
			if (prevName == "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}")
			{
				_defaultRadio.Checked = true;
			}
			else
			{
				_namedRadio.Checked = true;
				_nameTextBox.Text = prevName;
			}
			EnableAndDisable();
		}

		/// <summary>
		/// If a named bookmark is chosen but the text box is empty, the dialog stays open and
		/// nothing is returned.
		/// </summary>
		private void _okButton_Click(object sender, EventArgs e)
		{
			// a named bookmark needs a name
			if (_namedRadio.Checked && _nameTextBox.Text == string.Empty)
				return;

			// DialogResult is set before Close so that the caller's ShowDialog call returns OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void _defaultRadio_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _namedRadio_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void EnableAndDisable()
		{
			_nameTextBox.Enabled = _namedRadio.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetBookmarkDialog));
			this._defaultRadio = new System.Windows.Forms.RadioButton();
			this._namedRadio = new System.Windows.Forms.RadioButton();
			this._nameTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _cancelButton
			// 
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			// 
			// _okButton
			// 
			resources.ApplyResources(this._okButton, "_okButton");
			this._okButton.Click += new System.EventHandler(this._okButton_Click);
			// 
			// _defaultRadio
			// 
			resources.ApplyResources(this._defaultRadio, "_defaultRadio");
			this._defaultRadio.Name = "_defaultRadio";
			this._defaultRadio.TabStop = true;
			this._defaultRadio.UseVisualStyleBackColor = true;
			this._defaultRadio.CheckedChanged += new System.EventHandler(this._defaultRadio_CheckedChanged);
			// 
			// _namedRadio
			// 
			resources.ApplyResources(this._namedRadio, "_namedRadio");
			this._namedRadio.Name = "_namedRadio";
			this._namedRadio.TabStop = true;
			this._namedRadio.UseVisualStyleBackColor = true;
			this._namedRadio.CheckedChanged += new System.EventHandler(this._namedRadio_CheckedChanged);
			// 
			// _nameTextBox
			// 
			resources.ApplyResources(this._nameTextBox, "_nameTextBox");
			this._nameTextBox.Name = "_nameTextBox";
			// 
			// SetBookmarkDialog
			// 
			this.AcceptButton = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._nameTextBox);
			this.Controls.Add(this._namedRadio);
			this.Controls.Add(this._defaultRadio);
			this.Name = "SetBookmarkDialog";
			this.Controls.SetChildIndex(this._defaultRadio, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._namedRadio, 0);
			this.Controls.SetChildIndex(this._nameTextBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
