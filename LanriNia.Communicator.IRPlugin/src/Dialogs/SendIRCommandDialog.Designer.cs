namespace LanriNia.Communicator.IRPlugin.Dialogs
{
    partial class SendIRCommandDialog
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendIRCommandDialog));
            this._sourceComboBox = new System.Windows.Forms.ComboBox();
            this._basicOptionsLabel = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._basicOptionPanel = new System.Windows.Forms.Panel();
            this._cancelButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this._irCommandStoredLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _sourceComboBox
            // 
            this._sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._sourceComboBox.FormattingEnabled = true;
            this._sourceComboBox.Items.AddRange(new object[] {
            resources.GetString("_sourceComboBox.Items"),
            resources.GetString("_sourceComboBox.Items1"),
            resources.GetString("_sourceComboBox.Items2")});
            resources.ApplyResources(this._sourceComboBox, "_sourceComboBox");
            this._sourceComboBox.Name = "_sourceComboBox";
            this._sourceComboBox.SelectedIndexChanged += new System.EventHandler(this._sourceComboBox_SelectedIndexChanged);
            // 
            // _basicOptionsLabel
            // 
            this._basicOptionsLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this._basicOptionsLabel.Gap = 10;
            resources.ApplyResources(this._basicOptionsLabel, "_basicOptionsLabel");
            this._basicOptionsLabel.Name = "_basicOptionsLabel";
            // 
            // _basicOptionPanel
            // 
            resources.ApplyResources(this._basicOptionPanel, "_basicOptionPanel");
            this._basicOptionPanel.Name = "_basicOptionPanel";
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Name = "_okButton";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _irCommandStoredLabel
            // 
            resources.ApplyResources(this._irCommandStoredLabel, "_irCommandStoredLabel");
            this._irCommandStoredLabel.Name = "_irCommandStoredLabel";
            // 
            // SendIRCommandDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._irCommandStoredLabel);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._basicOptionPanel);
            this.Controls.Add(this._basicOptionsLabel);
            this.Controls.Add(this._sourceComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendIRCommandDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox _sourceComboBox;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider _basicOptionsLabel;
        private System.Windows.Forms.Panel _basicOptionPanel;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Label _irCommandStoredLabel;
    }
}
