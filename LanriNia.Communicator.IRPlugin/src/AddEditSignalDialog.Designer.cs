namespace LanriNia.Communicator.IRPlugin
{
    partial class AddEditSignalDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.Label _numTransmitLabel;
        private System.Windows.Forms.Label _dataLabel;
        private System.Windows.Forms.TextBox _nameTextBox;
        private System.Windows.Forms.ComboBox _numTransmitComboBox;
        private System.Windows.Forms.TextBox _dataTextBox;
        private System.Windows.Forms.Button _testButton;
        private System.Windows.Forms.Button _recordButton;
        private System.Windows.Forms.Label _transceiverMissingLabel;
        private System.Windows.Forms.Label _continousNoteLabel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditSignalDialog));
            this._nameLabel = new System.Windows.Forms.Label();
            this._numTransmitLabel = new System.Windows.Forms.Label();
            this._dataLabel = new System.Windows.Forms.Label();
            this._nameTextBox = new System.Windows.Forms.TextBox();
            this._numTransmitComboBox = new System.Windows.Forms.ComboBox();
            this._dataTextBox = new System.Windows.Forms.TextBox();
            this._testButton = new System.Windows.Forms.Button();
            this._recordButton = new System.Windows.Forms.Button();
            this._transceiverMissingLabel = new System.Windows.Forms.Label();
            this._continousNoteLabel = new System.Windows.Forms.Label();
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
            // _nameLabel
            // 
            resources.ApplyResources(this._nameLabel, "_nameLabel");
            this._nameLabel.Name = "_nameLabel";
            // 
            // _numTransmitLabel
            // 
            resources.ApplyResources(this._numTransmitLabel, "_numTransmitLabel");
            this._numTransmitLabel.Name = "_numTransmitLabel";
            // 
            // _dataLabel
            // 
            resources.ApplyResources(this._dataLabel, "_dataLabel");
            this._dataLabel.Name = "_dataLabel";
            // 
            // _nameTextBox
            // 
            resources.ApplyResources(this._nameTextBox, "_nameTextBox");
            this._nameTextBox.Name = "_nameTextBox";
            this._nameTextBox.TextChanged += new System.EventHandler(this._nameTextBox_TextChanged);
            // 
            // _numTransmitComboBox
            // 
            this._numTransmitComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._numTransmitComboBox, "_numTransmitComboBox");
            this._numTransmitComboBox.Name = "_numTransmitComboBox";
            this._numTransmitComboBox.SelectedIndexChanged += new System.EventHandler(this._numTransmitComboBox_SelectedIndexChanged);
            this._numTransmitComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._numTransmitComboBox_KeyDown);
            // 
            // _dataTextBox
            // 
            resources.ApplyResources(this._dataTextBox, "_dataTextBox");
            this._dataTextBox.Name = "_dataTextBox";
            this._dataTextBox.ReadOnly = true;
            // 
            // _testButton
            // 
            this._testButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.testsignal;
            resources.ApplyResources(this._testButton, "_testButton");
            this._testButton.Name = "_testButton";
            this._testButton.UseVisualStyleBackColor = true;
            this._testButton.Click += new System.EventHandler(this._testButton_Click);
            // 
            // _recordButton
            // 
            this._recordButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.learnsignal;
            resources.ApplyResources(this._recordButton, "_recordButton");
            this._recordButton.Name = "_recordButton";
            this._recordButton.UseVisualStyleBackColor = true;
            this._recordButton.Click += new System.EventHandler(this._learnButton_Click);
            // 
            // _transceiverMissingLabel
            // 
            resources.ApplyResources(this._transceiverMissingLabel, "_transceiverMissingLabel");
            this._transceiverMissingLabel.ForeColor = System.Drawing.Color.Red;
            this._transceiverMissingLabel.Name = "_transceiverMissingLabel";
            // 
            // _continousNoteLabel
            // 
            this._continousNoteLabel.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this._continousNoteLabel, "_continousNoteLabel");
            this._continousNoteLabel.Name = "_continousNoteLabel";
            // 
            // AddEditSignalDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._continousNoteLabel);
            this.Controls.Add(this._dataTextBox);
            this.Controls.Add(this._numTransmitComboBox);
            this.Controls.Add(this._nameLabel);
            this.Controls.Add(this._numTransmitLabel);
            this.Controls.Add(this._recordButton);
            this.Controls.Add(this._dataLabel);
            this.Controls.Add(this._nameTextBox);
            this.Controls.Add(this._testButton);
            this.Controls.Add(this._transceiverMissingLabel);
            this.Name = "AddEditSignalDialog";
            this.Controls.SetChildIndex(this._transceiverMissingLabel, 0);
            this.Controls.SetChildIndex(this._testButton, 0);
            this.Controls.SetChildIndex(this._nameTextBox, 0);
            this.Controls.SetChildIndex(this._dataLabel, 0);
            this.Controls.SetChildIndex(this._recordButton, 0);
            this.Controls.SetChildIndex(this._numTransmitLabel, 0);
            this.Controls.SetChildIndex(this._nameLabel, 0);
            this.Controls.SetChildIndex(this._numTransmitComboBox, 0);
            this.Controls.SetChildIndex(this._dataTextBox, 0);
            this.Controls.SetChildIndex(this._continousNoteLabel, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
