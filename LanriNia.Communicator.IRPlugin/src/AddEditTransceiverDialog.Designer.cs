namespace LanriNia.Communicator.IRPlugin
{
    partial class AddEditTransceiverDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label _typeLabel;
        private System.Windows.Forms.ComboBox _modelTypeComboBox;
        private System.Windows.Forms.Label _comPortLabel;
        private System.Windows.Forms.ComboBox _comPortComboBox;
        private System.Windows.Forms.CheckBox _enabledCheckBox;
        private System.Windows.Forms.Button _searchButton;
        private System.Windows.Forms.Button _manageTransceiverButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditTransceiverDialog));
            this._typeLabel = new System.Windows.Forms.Label();
            this._modelTypeComboBox = new System.Windows.Forms.ComboBox();
            this._comPortLabel = new System.Windows.Forms.Label();
            this._comPortComboBox = new System.Windows.Forms.ComboBox();
            this._enabledCheckBox = new System.Windows.Forms.CheckBox();
            this._searchButton = new System.Windows.Forms.Button();
            this._manageTransceiverButton = new System.Windows.Forms.Button();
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
            // _typeLabel
            // 
            resources.ApplyResources(this._typeLabel, "_typeLabel");
            this._typeLabel.Name = "_typeLabel";
            // 
            // _modelTypeComboBox
            // 
            this._modelTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._modelTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._modelTypeComboBox, "_modelTypeComboBox");
            this._modelTypeComboBox.Name = "_modelTypeComboBox";
            this._modelTypeComboBox.SelectedIndexChanged += new System.EventHandler(this._modelTypeComboBox_SelectedIndexChanged);
            // 
            // _comPortLabel
            // 
            resources.ApplyResources(this._comPortLabel, "_comPortLabel");
            this._comPortLabel.Name = "_comPortLabel";
            // 
            // _comPortComboBox
            // 
            this._comPortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comPortComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._comPortComboBox, "_comPortComboBox");
            this._comPortComboBox.Name = "_comPortComboBox";
            // 
            // _enabledCheckBox
            // 
            resources.ApplyResources(this._enabledCheckBox, "_enabledCheckBox");
            this._enabledCheckBox.Checked = true;
            this._enabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._enabledCheckBox.Name = "_enabledCheckBox";
            this._enabledCheckBox.UseVisualStyleBackColor = true;
            this._enabledCheckBox.CheckedChanged += new System.EventHandler(this._enabledCheckBox_CheckedChanged);
            // 
            // _searchButton
            // 
            resources.ApplyResources(this._searchButton, "_searchButton");
            this._searchButton.Name = "_searchButton";
            this._searchButton.UseVisualStyleBackColor = true;
            this._searchButton.Click += new System.EventHandler(this._searchButton_Click);
            // 
            // _manageTransceiverButton
            // 
            resources.ApplyResources(this._manageTransceiverButton, "_manageTransceiverButton");
            this._manageTransceiverButton.Name = "_manageTransceiverButton";
            this._manageTransceiverButton.UseVisualStyleBackColor = true;
            this._manageTransceiverButton.Click += new System.EventHandler(this._manageTransceiverButton_Click);
            // 
            // AddEditTransceiverDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._typeLabel);
            this.Controls.Add(this._modelTypeComboBox);
            this.Controls.Add(this._comPortLabel);
            this.Controls.Add(this._searchButton);
            this.Controls.Add(this._comPortComboBox);
            this.Controls.Add(this._enabledCheckBox);
            this.Controls.Add(this._manageTransceiverButton);
            this.Name = "AddEditTransceiverDialog";
            this.Controls.SetChildIndex(this._manageTransceiverButton, 0);
            this.Controls.SetChildIndex(this._enabledCheckBox, 0);
            this.Controls.SetChildIndex(this._comPortComboBox, 0);
            this.Controls.SetChildIndex(this._searchButton, 0);
            this.Controls.SetChildIndex(this._comPortLabel, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._modelTypeComboBox, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._typeLabel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
