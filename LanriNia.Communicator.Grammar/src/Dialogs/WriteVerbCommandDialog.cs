/*
 * A Windows Forms dialog, built on the plugin CommandDialog, that edits the options for writing a
 * verb: the source of the text (button text or custom text), a trailing space, text only, and
 * cycling. Each public property reads or writes a control directly, so the controls themselves
 * hold all the state. Two event handlers keep the custom text box enabled only while its option is
 * selected, and keep OK disabled while that option has an empty box. The constructor must run
 * InitializeComponent before any property is used, because the properties dereference the controls
 * it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.Grammar.Dialogs
{
	public class WriteVerbCommandDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		/// <summary>
		/// Stays null unless the designer adds components, which is why Dispose checks it.
		/// </summary>
		private IContainer components;

		private RadioButton _buttonTextRadioButton;

		private RadioButton _customnTextRadioButton;

		private TextBox _customTextTextBox;

		private CheckBox _spaceAfterVerb;

		private CheckBox _textOnlyCheckBox;

		private CheckBox _cycleCheckBox;

		private LabelWithDivider labelWithDivider1;

		private LabelWithDivider labelWithDivider2;

		public bool Cycle
		{
			get
			{
				return this._cycleCheckBox.Checked;
			}
			set
			{
				this._cycleCheckBox.Checked = value;
			}
		}

		public bool TextOnly
		{
			get
			{
				return this._textOnlyCheckBox.Checked;
			}
			set
			{
				this._textOnlyCheckBox.Checked = value;
			}
		}

		public bool Space
		{
			get
			{
				return this._spaceAfterVerb.Checked;
			}
			set
			{
				this._spaceAfterVerb.Checked = value;
			}
		}

		/// <summary>
		/// 1 means use the button text; any other value selects custom text, and the getter only
		/// ever returns 1 or 2.
		/// </summary>
		public int CustomOrButtonText
		{
			get
			{
				if (this._buttonTextRadioButton.Checked)
				{
					return 1;
				}
				return 2;
			}
			set
			{
				if (value == 1)
				{
					// Both radio buttons sit in the same container, so checking this one unchecks
					// the custom option, which fires its CheckedChanged handler and disables the
					// text box.
					this._buttonTextRadioButton.Checked = true;
					return;
				}
				this._customnTextRadioButton.Checked = true;
			}
		}

		public string CustomText
		{
			get
			{
				// With "space after verb" checked, a trailing space is appended on read unless one
				// is already there, so "gick" becomes "gick " and "gick " stays as is.
				if (this._spaceAfterVerb.Checked && !this._customTextTextBox.Text.EndsWith(" "))
				{
					return this._customTextTextBox.Text + " ";
				}
				return this._customTextTextBox.Text;
			}
			set
			{
				this._customTextTextBox.Text = value;
			}
		}

		public WriteVerbCommandDialog()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The text box is editable only while the custom-text option is selected.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			this._customTextTextBox.Enabled = this._customnTextRadioButton.Checked;
		}

		/// <summary>
		/// OK is disabled only while custom text is selected and the box is empty; it is
		/// re-evaluated only when the text changes, not when the radio choice changes.
		/// </summary>
		private void _customTextTextBox_TextChanged(object sender, EventArgs e)
		{
			if (this._customnTextRadioButton.Checked)
			{
				if (this._customTextTextBox.Text.Length == 0)
				{
					base._okButton.Enabled = false;
					return;
				}
				base._okButton.Enabled = true;
				return;
			}
			base._okButton.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each SetChildIndex call moves that control to index 0, so the last control set here ends
		/// up at the front of the z-order.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WriteVerbCommandDialog));
            this._buttonTextRadioButton = new RadioButton();
            this._customnTextRadioButton = new RadioButton();
            this._customTextTextBox = new TextBox();
            this._spaceAfterVerb = new CheckBox();
            this._textOnlyCheckBox = new CheckBox();
            this._cycleCheckBox = new CheckBox();
            this.labelWithDivider1 = new LabelWithDivider();
            this.labelWithDivider2 = new LabelWithDivider();
            base.SuspendLayout();
            resources.ApplyResources(base._cancelButton, "_cancelButton");
            resources.ApplyResources(base._okButton, "_okButton");
            this._buttonTextRadioButton.Checked = true;
            resources.ApplyResources(this._buttonTextRadioButton, "_buttonTextRadioButton");
            this._buttonTextRadioButton.Name = "_buttonTextRadioButton";
            this._buttonTextRadioButton.TabStop = true;
            this._buttonTextRadioButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this._customnTextRadioButton, "_customnTextRadioButton");
            this._customnTextRadioButton.Name = "_customnTextRadioButton";
            this._customnTextRadioButton.UseVisualStyleBackColor = true;
            this._customnTextRadioButton.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            resources.ApplyResources(this._customTextTextBox, "_customTextTextBox");
            this._customTextTextBox.Name = "_customTextTextBox";
            this._customTextTextBox.TextChanged += new EventHandler(this._customTextTextBox_TextChanged);
            this._spaceAfterVerb.Checked = true;
            this._spaceAfterVerb.CheckState = CheckState.Checked;
            resources.ApplyResources(this._spaceAfterVerb, "_spaceAfterVerb");
            this._spaceAfterVerb.Name = "_spaceAfterVerb";
            this._spaceAfterVerb.UseVisualStyleBackColor = true;
            resources.ApplyResources(this._textOnlyCheckBox, "_textOnlyCheckBox");
            this._textOnlyCheckBox.Name = "_textOnlyCheckBox";
            this._textOnlyCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this._cycleCheckBox, "_cycleCheckBox");
            this._cycleCheckBox.Name = "_cycleCheckBox";
            this._cycleCheckBox.UseVisualStyleBackColor = true;
            this.labelWithDivider1.ForeColor = Color.FromArgb(0, 0, 0);
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            this.labelWithDivider2.ForeColor = Color.FromArgb(0, 0, 0);
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.labelWithDivider2);
            base.Controls.Add(this.labelWithDivider1);
            base.Controls.Add(this._cycleCheckBox);
            base.Controls.Add(this._buttonTextRadioButton);
            base.Controls.Add(this._customnTextRadioButton);
            base.Controls.Add(this._spaceAfterVerb);
            base.Controls.Add(this._customTextTextBox);
            base.Controls.Add(this._textOnlyCheckBox);
            base.Name = "WriteVerbCommandDialog";
            base.Controls.SetChildIndex(this._textOnlyCheckBox, 0);
            base.Controls.SetChildIndex(this._customTextTextBox, 0);
            base.Controls.SetChildIndex(this._spaceAfterVerb, 0);
            base.Controls.SetChildIndex(this._customnTextRadioButton, 0);
            base.Controls.SetChildIndex(this._buttonTextRadioButton, 0);
            base.Controls.SetChildIndex(this._cycleCheckBox, 0);
            base.Controls.SetChildIndex(base._okButton, 0);
            base.Controls.SetChildIndex(this.labelWithDivider1, 0);
            base.Controls.SetChildIndex(base._cancelButton, 0);
            base.Controls.SetChildIndex(this.labelWithDivider2, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
		}
	}
}
