using System;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings {
    public partial class ToggleUseHighContrastThemeCommandDialog {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToggleUseHighContrastThemeCommandDialog));
            this._contentProductNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._onRadioButton = new System.Windows.Forms.RadioButton();
            this._offRadioButton = new System.Windows.Forms.RadioButton();
            this._toggleRadioButton = new System.Windows.Forms.RadioButton();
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
            // _contentProductNameTextBox
            // 
            resources.ApplyResources(this._contentProductNameTextBox, "_contentProductNameTextBox");
            this._contentProductNameTextBox.Name = "_contentProductNameTextBox";
            this._contentProductNameTextBox.TextChanged += new System.EventHandler(this.ContentProductNameTextBoxTextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _onRadioButton
            // 
            resources.ApplyResources(this._onRadioButton, "_onRadioButton");
            this._onRadioButton.Name = "_onRadioButton";
            this._onRadioButton.TabStop = true;
            this._onRadioButton.UseVisualStyleBackColor = true;
            // 
            // _offRadioButton
            // 
            resources.ApplyResources(this._offRadioButton, "_offRadioButton");
            this._offRadioButton.Name = "_offRadioButton";
            this._offRadioButton.TabStop = true;
            this._offRadioButton.UseVisualStyleBackColor = true;
            // 
            // _toggleRadioButton
            // 
            resources.ApplyResources(this._toggleRadioButton, "_toggleRadioButton");
            this._toggleRadioButton.Name = "_toggleRadioButton";
            this._toggleRadioButton.TabStop = true;
            this._toggleRadioButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ToggleUseHighContrastThemeCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this._toggleRadioButton);
            this.Controls.Add(this._offRadioButton);
            this.Controls.Add(this._onRadioButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._contentProductNameTextBox);
            this.Name = "ToggleUseHighContrastThemeCommandDialog";
            this.Load += new System.EventHandler(this.ToggleUseHighContrastThemeCommandDialogLoad);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._contentProductNameTextBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._onRadioButton, 0);
            this.Controls.SetChildIndex(this._offRadioButton, 0);
            this.Controls.SetChildIndex(this._toggleRadioButton, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox _contentProductNameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _onRadioButton;
        private System.Windows.Forms.RadioButton _offRadioButton;
        private System.Windows.Forms.RadioButton _toggleRadioButton;
        private System.Windows.Forms.Label label2;
    }
}
