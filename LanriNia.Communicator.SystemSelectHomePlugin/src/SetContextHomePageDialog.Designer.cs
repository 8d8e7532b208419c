using JetBrains.Annotations;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.SystemSelectHomePlugin.Properties;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    [PublicAPI]
    partial class SetContextHomePageDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetContextHomePageDialog));
            this._destinationContentContextChooserUserControl = new ContentContextChooserUserControl();
            this._sourceContentContextChooserUserControl = new ContentContextChooserUserControl();
            this._pathTextBox = new System.Windows.Forms.TextBox();
            this._setToCustomContextRadioButton = new System.Windows.Forms.RadioButton();
            this._setToPathRadioButton = new System.Windows.Forms.RadioButton();
            this.setHomePageForLabel = new LabelWithDivider();
            this.setHomePageToLabel = new LabelWithDivider();
            this._variableNameTextBox = new System.Windows.Forms.TextBox();
            this._setToVariableRadio = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _destinationContentContextChooserUserControl
            // 
            resources.ApplyResources(this._destinationContentContextChooserUserControl, "_destinationContentContextChooserUserControl");
            this._destinationContentContextChooserUserControl.Name = "_destinationContentContextChooserUserControl";
            this._destinationContentContextChooserUserControl.SelectedContentContextName = "";
            this._destinationContentContextChooserUserControl.ContentContextChangedValidityEvent += new ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._destinationContentContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // _sourceContentContextChooserUserControl
            // 
            resources.ApplyResources(this._sourceContentContextChooserUserControl, "_sourceContentContextChooserUserControl");
            this._sourceContentContextChooserUserControl.Name = "_sourceContentContextChooserUserControl";
            this._sourceContentContextChooserUserControl.SelectedContentContextName = "";
            this._sourceContentContextChooserUserControl.ContentContextChangedValidityEvent += new ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._sourceContentContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // _pathTextBox
            // 
            resources.ApplyResources(this._pathTextBox, "_pathTextBox");
            this._pathTextBox.Name = "_pathTextBox";
            // 
            // _setToCustomContextRadioButton
            // 
            resources.ApplyResources(this._setToCustomContextRadioButton, "_setToCustomContextRadioButton");
            this._setToCustomContextRadioButton.Name = "_setToCustomContextRadioButton";
            this._setToCustomContextRadioButton.TabStop = true;
            this._setToCustomContextRadioButton.UseVisualStyleBackColor = true;
            // 
            // _setToPathRadioButton
            // 
            resources.ApplyResources(this._setToPathRadioButton, "_setToPathRadioButton");
            this._setToPathRadioButton.Name = "_setToPathRadioButton";
            this._setToPathRadioButton.TabStop = true;
            this._setToPathRadioButton.UseVisualStyleBackColor = true;
            this._setToPathRadioButton.CheckedChanged += new System.EventHandler(this._setToPathRadioButton_CheckedChanged);
            // 
            // setHomePageForLabel
            // 
            this.setHomePageForLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.setHomePageForLabel.Gap = 10;
            resources.ApplyResources(this.setHomePageForLabel, "setHomePageForLabel");
            this.setHomePageForLabel.Name = "setHomePageForLabel";
            // 
            // setHomePageToLabel
            // 
            this.setHomePageToLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.setHomePageToLabel.Gap = 10;
            resources.ApplyResources(this.setHomePageToLabel, "setHomePageToLabel");
            this.setHomePageToLabel.Name = "setHomePageToLabel";
            // 
            // _variableNameTextBox
            // 
            resources.ApplyResources(this._variableNameTextBox, "_variableNameTextBox");
            this._variableNameTextBox.Name = "_variableNameTextBox";
            // 
            // _setToVariableRadio
            // 
            resources.ApplyResources(this._setToVariableRadio, "_setToVariableRadio");
            this._setToVariableRadio.Name = "_setToVariableRadio";
            this._setToVariableRadio.TabStop = true;
            this._setToVariableRadio.UseVisualStyleBackColor = true;
            this._setToVariableRadio.CheckedChanged += new System.EventHandler(this._setToVariableRadio_CheckedChanged);
            // 
            // SetContextHomePageDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._variableNameTextBox);
            this.Controls.Add(this._setToVariableRadio);
            this.Controls.Add(this.setHomePageForLabel);
            this.Controls.Add(this.setHomePageToLabel);
            this.Controls.Add(this._pathTextBox);
            this.Controls.Add(this._destinationContentContextChooserUserControl);
            this.Controls.Add(this._setToCustomContextRadioButton);
            this.Controls.Add(this._setToPathRadioButton);
            this.Controls.Add(this._sourceContentContextChooserUserControl);
            this.Name = "SetContextHomePageDialog";
            this.Controls.SetChildIndex(this._sourceContentContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this._setToPathRadioButton, 0);
            this.Controls.SetChildIndex(this._setToCustomContextRadioButton, 0);
            this.Controls.SetChildIndex(this._destinationContentContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this._pathTextBox, 0);
            this.Controls.SetChildIndex(this.setHomePageToLabel, 0);
            this.Controls.SetChildIndex(this.setHomePageForLabel, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._setToVariableRadio, 0);
            this.Controls.SetChildIndex(this._variableNameTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ContentContextChooserUserControl _destinationContentContextChooserUserControl;
        private System.Windows.Forms.RadioButton _setToCustomContextRadioButton;
        private System.Windows.Forms.RadioButton _setToPathRadioButton;
        private System.Windows.Forms.TextBox _pathTextBox;
        private ContentContextChooserUserControl _sourceContentContextChooserUserControl;
        private LabelWithDivider setHomePageForLabel;
        private LabelWithDivider setHomePageToLabel;
        private System.Windows.Forms.TextBox _variableNameTextBox;
        private System.Windows.Forms.RadioButton _setToVariableRadio;
    }
}
