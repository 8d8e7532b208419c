using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;


namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
	public partial class SetVariableValueFromMessageWindowCommandDialog : CommandDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _variableNameTextBox;
		private System.Windows.Forms.CheckBox _persistentCheckBox;
				
		#region Designer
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

        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetVariableValueFromMessageWindowCommandDialog));
			this.label1 = new System.Windows.Forms.Label();
			this._variableNameTextBox = new System.Windows.Forms.TextBox();
			this._persistentCheckBox = new System.Windows.Forms.CheckBox();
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
			// _variableNameTextBox
			// 
			resources.ApplyResources(this._variableNameTextBox, "_variableNameTextBox");
			this._variableNameTextBox.Name = "_variableNameTextBox";
			this._variableNameTextBox.TextChanged += new System.EventHandler(this._variableNameTextBox_TextChanged);
			// 
			// _persistentCheckBox
			// 
			resources.ApplyResources(this._persistentCheckBox, "_persistentCheckBox");
			this._persistentCheckBox.Name = "_persistentCheckBox";
			this._persistentCheckBox.UseVisualStyleBackColor = true;
			// 
			// SetVariableValueFromMessageWindowCommandDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._persistentCheckBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._variableNameTextBox);
			this.Name = "SetVariableValueFromMessageWindowCommandDialog";
			this.Controls.SetChildIndex(this._variableNameTextBox, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._persistentCheckBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		} 
		#endregion

		#endregion

	}
}
