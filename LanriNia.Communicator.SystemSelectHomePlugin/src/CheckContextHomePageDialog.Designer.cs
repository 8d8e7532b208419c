namespace LanriNia.Communicator.SystemSelectHomePlugin {
    partial class CheckContextHomePageDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckContextHomePageDialog));
            this._checkAgainstContextChooserUserControl = new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl();
            this._checkAgainstContextRadioButton = new System.Windows.Forms.RadioButton();
            this._pathTextBox = new System.Windows.Forms.TextBox();
            this._checkAgainstPathRadioButton = new System.Windows.Forms.RadioButton();
            this._variableTextBox = new System.Windows.Forms.TextBox();
            this._checkForContextChooserUserControl = new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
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
            // _checkAgainstContextChooserUserControl
            // 
            resources.ApplyResources(this._checkAgainstContextChooserUserControl, "_checkAgainstContextChooserUserControl");
            this._checkAgainstContextChooserUserControl.Name = "_checkAgainstContextChooserUserControl";
            this._checkAgainstContextChooserUserControl.SelectedContentContextName = "";
            this._checkAgainstContextChooserUserControl.ContentContextChangedValidityEvent += new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._checkAgainstContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // _checkAgainstContextRadioButton
            // 
            resources.ApplyResources(this._checkAgainstContextRadioButton, "_checkAgainstContextRadioButton");
            this._checkAgainstContextRadioButton.Name = "_checkAgainstContextRadioButton";
            this._checkAgainstContextRadioButton.TabStop = true;
            this._checkAgainstContextRadioButton.UseVisualStyleBackColor = true;
            this._checkAgainstContextRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // _pathTextBox
            // 
            resources.ApplyResources(this._pathTextBox, "_pathTextBox");
            this._pathTextBox.Name = "_pathTextBox";
            // 
            // _checkAgainstPathRadioButton
            // 
            resources.ApplyResources(this._checkAgainstPathRadioButton, "_checkAgainstPathRadioButton");
            this._checkAgainstPathRadioButton.Name = "_checkAgainstPathRadioButton";
            this._checkAgainstPathRadioButton.TabStop = true;
            this._checkAgainstPathRadioButton.UseVisualStyleBackColor = true;
            this._checkAgainstPathRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // _variableTextBox
            // 
            resources.ApplyResources(this._variableTextBox, "_variableTextBox");
            this._variableTextBox.Name = "_variableTextBox";
            this._variableTextBox.TextChanged += new System.EventHandler(this._variableTextBox_TextChanged);
            // 
            // _checkForContextChooserUserControl
            // 
            resources.ApplyResources(this._checkForContextChooserUserControl, "_checkForContextChooserUserControl");
            this._checkForContextChooserUserControl.Name = "_checkForContextChooserUserControl";
            this._checkForContextChooserUserControl.SelectedContentContextName = "";
            this._checkForContextChooserUserControl.ContentContextChangedValidityEvent += new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._checkForContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // CheckContextHomePageDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._variableTextBox);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this._checkAgainstContextChooserUserControl);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this._checkAgainstContextRadioButton);
            this.Controls.Add(this._pathTextBox);
            this.Controls.Add(this._checkAgainstPathRadioButton);
            this.Controls.Add(this._checkForContextChooserUserControl);
            this.Name = "CheckContextHomePageDialog";
            this.Controls.SetChildIndex(this._checkForContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._checkAgainstPathRadioButton, 0);
            this.Controls.SetChildIndex(this._pathTextBox, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._checkAgainstContextRadioButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this._checkAgainstContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._variableTextBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox _pathTextBox;
        private System.Windows.Forms.RadioButton _checkAgainstPathRadioButton;
        private LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl _checkAgainstContextChooserUserControl;
        private System.Windows.Forms.TextBox _variableTextBox;
        private LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl _checkForContextChooserUserControl;
        private System.Windows.Forms.RadioButton _checkAgainstContextRadioButton;
    private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
    private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
    private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
    }
}
