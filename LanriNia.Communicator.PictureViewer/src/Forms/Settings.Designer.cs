namespace LanriNia.Communicator.PictureViewer.Forms
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this._addButton = new System.Windows.Forms.Button();
            this._removeButton = new System.Windows.Forms.Button();
            this._pictureList = new System.Windows.Forms.ListBox();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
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
            // _addButton
            // 
            resources.ApplyResources(this._addButton, "_addButton");
            this._addButton.Name = "_addButton";
            this._addButton.UseVisualStyleBackColor = true;
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _removeButton
            // 
            resources.ApplyResources(this._removeButton, "_removeButton");
            this._removeButton.Name = "_removeButton";
            this._removeButton.UseVisualStyleBackColor = true;
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
            // 
            // _pictureList
            // 
            this._pictureList.FormattingEnabled = true;
            resources.ApplyResources(this._pictureList, "_pictureList");
            this._pictureList.Name = "_pictureList";
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // Settings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._pictureList);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this._removeButton);
            this.Controls.Add(this._addButton);
            this.Name = "Settings";
            this.Controls.SetChildIndex(this._addButton, 0);
            this.Controls.SetChildIndex(this._removeButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._pictureList, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button _addButton;
        private System.Windows.Forms.Button _removeButton;
        private System.Windows.Forms.ListBox _pictureList;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
    }
}
