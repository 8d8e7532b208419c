namespace LanriNia.Communicator.PluginHandler
{
    partial class EditButtonTypeDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditButtonTypeDialog));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._userControlPanel = new System.Windows.Forms.Panel();
            this._noPropertiesLable = new System.Windows.Forms.Label();
            this._buttonTypeListView = new System.Windows.Forms.ListView();
            this._listViewHeaderLable = new System.Windows.Forms.Label();
            this._settingsButton = new System.Windows.Forms.Button();
            this._defaultCommandCheckBox = new System.Windows.Forms.CheckBox();
            this._clearButton = new System.Windows.Forms.Button();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._noDefaultCommandLable = new System.Windows.Forms.Label();
            this._defaultCommand3Description = new System.Windows.Forms.Label();
            this._defaultCommand2Description = new System.Windows.Forms.Label();
            this._defaultCommand1Description = new System.Windows.Forms.Label();
            this._defaultCommandRB3 = new System.Windows.Forms.RadioButton();
            this._defaultCommandRB2 = new System.Windows.Forms.RadioButton();
            this._defaultCommandRB1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this._oneDefaultCommandDescriptionTextBox = new System.Windows.Forms.TextBox();
            this._descriptionSelectedTextBox = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._showAllCheckBox = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this._userControlPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // _userControlPanel
            // 
            this._userControlPanel.Controls.Add(this._noPropertiesLable);
            resources.ApplyResources(this._userControlPanel, "_userControlPanel");
            this._userControlPanel.Name = "_userControlPanel";
            // 
            // _noPropertiesLable
            // 
            resources.ApplyResources(this._noPropertiesLable, "_noPropertiesLable");
            this._noPropertiesLable.Name = "_noPropertiesLable";
            // 
            // _buttonTypeListView
            // 
            this._buttonTypeListView.FullRowSelect = true;
            this._buttonTypeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._buttonTypeListView.HideSelection = false;
            resources.ApplyResources(this._buttonTypeListView, "_buttonTypeListView");
            this._buttonTypeListView.MultiSelect = false;
            this._buttonTypeListView.Name = "_buttonTypeListView";
            this._buttonTypeListView.UseCompatibleStateImageBehavior = false;
            this._buttonTypeListView.View = System.Windows.Forms.View.Details;
            this._buttonTypeListView.SelectedIndexChanged += new System.EventHandler(this._buttonTypeListView_SelectedIndexChanged);
            // 
            // _listViewHeaderLable
            // 
            this._listViewHeaderLable.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            resources.ApplyResources(this._listViewHeaderLable, "_listViewHeaderLable");
            this._listViewHeaderLable.Name = "_listViewHeaderLable";
            // 
            // _settingsButton
            // 
            resources.ApplyResources(this._settingsButton, "_settingsButton");
            this._settingsButton.Name = "_settingsButton";
            this._settingsButton.UseVisualStyleBackColor = true;
            this._settingsButton.Click += new System.EventHandler(this._settingsButton_Click);
            // 
            // _defaultCommandCheckBox
            // 
            resources.ApplyResources(this._defaultCommandCheckBox, "_defaultCommandCheckBox");
            this._defaultCommandCheckBox.Name = "_defaultCommandCheckBox";
            this._defaultCommandCheckBox.UseVisualStyleBackColor = true;
            this._defaultCommandCheckBox.CheckedChanged += new System.EventHandler(this._defaultCommandCheckBox_CheckedChanged);
            // 
            // _clearButton
            // 
            resources.ApplyResources(this._clearButton, "_clearButton");
            this._clearButton.Name = "_clearButton";
            this._clearButton.UseVisualStyleBackColor = true;
            this._clearButton.Click += new System.EventHandler(this._clearButton_Click);
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // _noDefaultCommandLable
            // 
            resources.ApplyResources(this._noDefaultCommandLable, "_noDefaultCommandLable");
            this._noDefaultCommandLable.Name = "_noDefaultCommandLable";
            // 
            // _defaultCommand3Description
            // 
            resources.ApplyResources(this._defaultCommand3Description, "_defaultCommand3Description");
            this._defaultCommand3Description.Name = "_defaultCommand3Description";
            // 
            // _defaultCommand2Description
            // 
            resources.ApplyResources(this._defaultCommand2Description, "_defaultCommand2Description");
            this._defaultCommand2Description.Name = "_defaultCommand2Description";
            // 
            // _defaultCommand1Description
            // 
            resources.ApplyResources(this._defaultCommand1Description, "_defaultCommand1Description");
            this._defaultCommand1Description.Name = "_defaultCommand1Description";
            // 
            // _defaultCommandRB3
            // 
            resources.ApplyResources(this._defaultCommandRB3, "_defaultCommandRB3");
            this._defaultCommandRB3.Name = "_defaultCommandRB3";
            this._defaultCommandRB3.UseVisualStyleBackColor = true;
            // 
            // _defaultCommandRB2
            // 
            resources.ApplyResources(this._defaultCommandRB2, "_defaultCommandRB2");
            this._defaultCommandRB2.Name = "_defaultCommandRB2";
            this._defaultCommandRB2.UseVisualStyleBackColor = true;
            // 
            // _defaultCommandRB1
            // 
            this._defaultCommandRB1.Checked = true;
            resources.ApplyResources(this._defaultCommandRB1, "_defaultCommandRB1");
            this._defaultCommandRB1.Name = "_defaultCommandRB1";
            this._defaultCommandRB1.TabStop = true;
            this._defaultCommandRB1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._oneDefaultCommandDescriptionTextBox);
            this.panel1.Controls.Add(this._defaultCommand3Description);
            this.panel1.Controls.Add(this._defaultCommand2Description);
            this.panel1.Controls.Add(this._defaultCommand1Description);
            this.panel1.Controls.Add(this._defaultCommandRB3);
            this.panel1.Controls.Add(this._defaultCommandRB2);
            this.panel1.Controls.Add(this._defaultCommandRB1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // _oneDefaultCommandDescriptionTextBox
            // 
            this._oneDefaultCommandDescriptionTextBox.BackColor = System.Drawing.SystemColors.Control;
            this._oneDefaultCommandDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this._oneDefaultCommandDescriptionTextBox, "_oneDefaultCommandDescriptionTextBox");
            this._oneDefaultCommandDescriptionTextBox.Name = "_oneDefaultCommandDescriptionTextBox";
            this._oneDefaultCommandDescriptionTextBox.ReadOnly = true;
            // 
            // _descriptionSelectedTextBox
            // 
            this._descriptionSelectedTextBox.BackColor = System.Drawing.SystemColors.Control;
            this._descriptionSelectedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this._descriptionSelectedTextBox, "_descriptionSelectedTextBox");
            this._descriptionSelectedTextBox.Name = "_descriptionSelectedTextBox";
            this._descriptionSelectedTextBox.ReadOnly = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::LanriNia.Communicator.PluginHandler.Properties.Resources.gear_32;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // _showAllCheckBox
            // 
            this._showAllCheckBox.Checked = true;
            this._showAllCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this._showAllCheckBox, "_showAllCheckBox");
            this._showAllCheckBox.Name = "_showAllCheckBox";
            this._showAllCheckBox.UseVisualStyleBackColor = true;
            this._showAllCheckBox.CheckedChanged += new System.EventHandler(this._showAllCheckBox_CheckedChanged);
            // 
            // EditButtonTypeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._showAllCheckBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._descriptionSelectedTextBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._buttonTypeListView);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this._settingsButton);
            this.Controls.Add(this._userControlPanel);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this._listViewHeaderLable);
            this.Controls.Add(this._clearButton);
            this.Controls.Add(this._noDefaultCommandLable);
            this.Controls.Add(this._defaultCommandCheckBox);
            this.Controls.Add(this.tabControl1);
            this.Name = "EditButtonTypeDialog";
            this.ShowIcon = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditButtonTypeDialog_FormClosing);
            this.Load += new System.EventHandler(this.EditButtonTypeDialog_Load);
            this.Shown += new System.EventHandler(this.EditButtonTypeDialog_Shown);
            this.LocationChanged += new System.EventHandler(this.EditButtonTypeDialog_LocationChanged);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this._defaultCommandCheckBox, 0);
            this.Controls.SetChildIndex(this._noDefaultCommandLable, 0);
            this.Controls.SetChildIndex(this._clearButton, 0);
            this.Controls.SetChildIndex(this._listViewHeaderLable, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._userControlPanel, 0);
            this.Controls.SetChildIndex(this._settingsButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this._buttonTypeListView, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this._descriptionSelectedTextBox, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this._showAllCheckBox, 0);
            this.tabControl1.ResumeLayout(false);
            this._userControlPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView _buttonTypeListView;
        private System.Windows.Forms.Label _listViewHeaderLable;
        private System.Windows.Forms.Button _settingsButton;
        private System.Windows.Forms.CheckBox _defaultCommandCheckBox;
        private System.Windows.Forms.Button _clearButton;
        public System.Windows.Forms.Panel _userControlPanel;
        private System.Windows.Forms.Label _noPropertiesLable;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private System.Windows.Forms.Label _noDefaultCommandLable;
        private System.Windows.Forms.Label _defaultCommand3Description;
        private System.Windows.Forms.Label _defaultCommand2Description;
        private System.Windows.Forms.Label _defaultCommand1Description;
        private System.Windows.Forms.RadioButton _defaultCommandRB3;
        private System.Windows.Forms.RadioButton _defaultCommandRB2;
        private System.Windows.Forms.RadioButton _defaultCommandRB1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox _oneDefaultCommandDescriptionTextBox;
        private System.Windows.Forms.TextBox _descriptionSelectedTextBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox _showAllCheckBox;
    }
}
