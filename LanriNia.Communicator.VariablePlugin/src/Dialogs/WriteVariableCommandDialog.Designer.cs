using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;


namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
	public partial class WriteVariableCommandDialog : CommandDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _variableNameTextBox;
		private System.Windows.Forms.CheckBox _spaceAfterTextCheckBox;
				
		#region Deisnger
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)     {
				components.Dispose();             
			}
			base.Dispose(disposing); 
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteVariableCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._variableNameTextBox = new System.Windows.Forms.TextBox();
            this._spaceAfterTextCheckBox = new System.Windows.Forms.CheckBox();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _variableNameTextBox
            // 
            resources.ApplyResources(this._variableNameTextBox, "_variableNameTextBox");
            this._variableNameTextBox.Name = "_variableNameTextBox";
            this._variableNameTextBox.TextChanged += new System.EventHandler(this._variableNameTextBox_TextChanged);
            // 
            // _spaceAfterTextCheckBox
            // 
            resources.ApplyResources(this._spaceAfterTextCheckBox, "_spaceAfterTextCheckBox");
            this._spaceAfterTextCheckBox.Name = "_spaceAfterTextCheckBox";
            this._spaceAfterTextCheckBox.UseVisualStyleBackColor = true;
            // 
            // WriteVariableCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this._spaceAfterTextCheckBox);
            this.Controls.Add(this._variableNameTextBox);
            this.Name = "WriteVariableCommandDialog";
            this.Load += new System.EventHandler(this.WriteVariableCommandDialog_Load);
            this.Controls.SetChildIndex(this._variableNameTextBox, 0);
            this.Controls.SetChildIndex(this._spaceAfterTextCheckBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion

	}
}
