namespace LanriNia.Communicator.ChatPlugin.Forms
{
    partial class Configure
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configure));
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this._playOtherSoundsCheckBox = new System.Windows.Forms.CheckBox();
            this._resetButton = new System.Windows.Forms.Button();
            this._useSynthesizedOnNewCheckBox = new System.Windows.Forms.CheckBox();
            this._pendingInPopupCheckBox = new System.Windows.Forms.CheckBox();
            this._changeButton = new System.Windows.Forms.Button();
            this._playButton = new System.Windows.Forms.Button();
            this._playSoundOnPendingCheck = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this._removeContact = new System.Windows.Forms.Button();
            this._addContact = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this._listContacts = new System.Windows.Forms.TreeView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._disconnectedInfoLabel = new System.Windows.Forms.Label();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._connectionInfoPicture = new System.Windows.Forms.PictureBox();
            this._publicDisconnect = new System.Windows.Forms.Button();
            this._publicUserPassTextBox = new System.Windows.Forms.TextBox();
            this._publicUserIdTextBox = new System.Windows.Forms.TextBox();
            this._automaticLoggIn = new System.Windows.Forms.CheckBox();
            this._publicConnect = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._publicNetworkCombo = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this._openSoundDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabPage4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._connectionInfoPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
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
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this._playOtherSoundsCheckBox);
            this.tabPage4.Controls.Add(this._resetButton);
            this.tabPage4.Controls.Add(this._useSynthesizedOnNewCheckBox);
            this.tabPage4.Controls.Add(this._pendingInPopupCheckBox);
            this.tabPage4.Controls.Add(this._changeButton);
            this.tabPage4.Controls.Add(this._playButton);
            this.tabPage4.Controls.Add(this._playSoundOnPendingCheck);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // _playOtherSoundsCheckBox
            // 
            this._playOtherSoundsCheckBox.Checked = global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default.PlayOtherSounds;
            this._playOtherSoundsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._playOtherSoundsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default, "PlayOtherSounds", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._playOtherSoundsCheckBox, "_playOtherSoundsCheckBox");
            this._playOtherSoundsCheckBox.Name = "_playOtherSoundsCheckBox";
            this._playOtherSoundsCheckBox.UseVisualStyleBackColor = true;
            // 
            // _resetButton
            // 
            resources.ApplyResources(this._resetButton, "_resetButton");
            this._resetButton.Name = "_resetButton";
            this._resetButton.UseVisualStyleBackColor = true;
            this._resetButton.Click += new System.EventHandler(this._resetButton_Click);
            // 
            // _useSynthesizedOnNewCheckBox
            // 
            this._useSynthesizedOnNewCheckBox.Checked = global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default.SynthesizedSpeechOnNewMessage;
            this._useSynthesizedOnNewCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default, "SynthesizedSpeechOnNewMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._useSynthesizedOnNewCheckBox, "_useSynthesizedOnNewCheckBox");
            this._useSynthesizedOnNewCheckBox.Name = "_useSynthesizedOnNewCheckBox";
            this._useSynthesizedOnNewCheckBox.UseVisualStyleBackColor = true;
            // 
            // _pendingInPopupCheckBox
            // 
            this._pendingInPopupCheckBox.Checked = global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default.PopupOnPendingMessage;
            this._pendingInPopupCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._pendingInPopupCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default, "PopupOnPendingMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._pendingInPopupCheckBox, "_pendingInPopupCheckBox");
            this._pendingInPopupCheckBox.Name = "_pendingInPopupCheckBox";
            this._pendingInPopupCheckBox.UseVisualStyleBackColor = true;
            // 
            // _changeButton
            // 
            resources.ApplyResources(this._changeButton, "_changeButton");
            this._changeButton.Name = "_changeButton";
            this._changeButton.UseVisualStyleBackColor = true;
            this._changeButton.Click += new System.EventHandler(this._changeButton_Click);
            // 
            // _playButton
            // 
            resources.ApplyResources(this._playButton, "_playButton");
            this._playButton.Name = "_playButton";
            this._playButton.UseVisualStyleBackColor = true;
            this._playButton.Click += new System.EventHandler(this._playButton_Click);
            // 
            // _playSoundOnPendingCheck
            // 
            this._playSoundOnPendingCheck.Checked = global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default.PlaySoundOnPendingMessage;
            this._playSoundOnPendingCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this._playSoundOnPendingCheck.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default, "PlaySoundOnPendingMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._playSoundOnPendingCheck, "_playSoundOnPendingCheck");
            this._playSoundOnPendingCheck.Name = "_playSoundOnPendingCheck";
            this._playSoundOnPendingCheck.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this._removeContact);
            this.tabPage2.Controls.Add(this._addContact);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this._listContacts);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // _removeContact
            // 
            resources.ApplyResources(this._removeContact, "_removeContact");
            this._removeContact.Name = "_removeContact";
            this._removeContact.UseVisualStyleBackColor = true;
            this._removeContact.Click += new System.EventHandler(this._removeContact_Click);
            // 
            // _addContact
            // 
            resources.ApplyResources(this._addContact, "_addContact");
            this._addContact.Name = "_addContact";
            this._addContact.UseVisualStyleBackColor = true;
            this._addContact.Click += new System.EventHandler(this._addContact_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _listContacts
            // 
            resources.ApplyResources(this._listContacts, "_listContacts");
            this._listContacts.Name = "_listContacts";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this._disconnectedInfoLabel);
            this.tabPage1.Controls.Add(this.labelWithDivider1);
            this.tabPage1.Controls.Add(this._connectionInfoPicture);
            this.tabPage1.Controls.Add(this._publicDisconnect);
            this.tabPage1.Controls.Add(this._publicUserPassTextBox);
            this.tabPage1.Controls.Add(this._publicUserIdTextBox);
            this.tabPage1.Controls.Add(this._automaticLoggIn);
            this.tabPage1.Controls.Add(this._publicConnect);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this._publicNetworkCombo);
            this.tabPage1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // _disconnectedInfoLabel
            // 
            resources.ApplyResources(this._disconnectedInfoLabel, "_disconnectedInfoLabel");
            this._disconnectedInfoLabel.Name = "_disconnectedInfoLabel";
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // _connectionInfoPicture
            // 
            resources.ApplyResources(this._connectionInfoPicture, "_connectionInfoPicture");
            this._connectionInfoPicture.Name = "_connectionInfoPicture";
            this._connectionInfoPicture.TabStop = false;
            // 
            // _publicDisconnect
            // 
            resources.ApplyResources(this._publicDisconnect, "_publicDisconnect");
            this._publicDisconnect.Name = "_publicDisconnect";
            this._publicDisconnect.UseVisualStyleBackColor = true;
            this._publicDisconnect.Click += new System.EventHandler(this._publicDisconnect_Click);
            // 
            // _publicUserPassTextBox
            // 
            this._publicUserPassTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default, "PublicUserPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._publicUserPassTextBox, "_publicUserPassTextBox");
            this._publicUserPassTextBox.Name = "_publicUserPassTextBox";
            this._publicUserPassTextBox.Text = global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default.PublicUserPassword;
            // 
            // _publicUserIdTextBox
            // 
            this._publicUserIdTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default, "PublicUserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._publicUserIdTextBox, "_publicUserIdTextBox");
            this._publicUserIdTextBox.Name = "_publicUserIdTextBox";
            this._publicUserIdTextBox.Text = global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default.PublicUserName;
            // 
            // _automaticLoggIn
            // 
            this._automaticLoggIn.Checked = global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default.ShallLoggInAutomatically;
            this._automaticLoggIn.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.ChatPlugin.Properties.Settings.Default, "ShallLoggInAutomatically", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._automaticLoggIn, "_automaticLoggIn");
            this._automaticLoggIn.Name = "_automaticLoggIn";
            this._automaticLoggIn.UseVisualStyleBackColor = true;
            // 
            // _publicConnect
            // 
            resources.ApplyResources(this._publicConnect, "_publicConnect");
            this._publicConnect.Name = "_publicConnect";
            this._publicConnect.UseVisualStyleBackColor = true;
            this._publicConnect.Click += new System.EventHandler(this._publicConnect_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _publicNetworkCombo
            // 
            this._publicNetworkCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._publicNetworkCombo.FormattingEnabled = true;
            resources.ApplyResources(this._publicNetworkCombo, "_publicNetworkCombo");
            this._publicNetworkCombo.Name = "_publicNetworkCombo";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // _openSoundDialog
            // 
            this._openSoundDialog.DefaultExt = "wav";
            resources.ApplyResources(this._openSoundDialog, "_openSoundDialog");
            // 
            // Configure
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "Configure";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Configure_FormClosed);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.tabPage4.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._connectionInfoPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button _removeContact;
        private System.Windows.Forms.Button _addContact;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TreeView _listContacts;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox _publicUserPassTextBox;
        private System.Windows.Forms.TextBox _publicUserIdTextBox;
        private System.Windows.Forms.CheckBox _automaticLoggIn;
        private System.Windows.Forms.Button _publicConnect;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox _publicNetworkCombo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button _resetButton;
        private System.Windows.Forms.CheckBox _useSynthesizedOnNewCheckBox;
        private System.Windows.Forms.CheckBox _pendingInPopupCheckBox;
        private System.Windows.Forms.Button _changeButton;
        private System.Windows.Forms.Button _playButton;
        private System.Windows.Forms.CheckBox _playSoundOnPendingCheck;
        private System.Windows.Forms.OpenFileDialog _openSoundDialog;
        private System.Windows.Forms.CheckBox _playOtherSoundsCheckBox;
        private System.Windows.Forms.Button _publicDisconnect;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
        private System.Windows.Forms.PictureBox _connectionInfoPicture;
        private System.Windows.Forms.Label _disconnectedInfoLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
