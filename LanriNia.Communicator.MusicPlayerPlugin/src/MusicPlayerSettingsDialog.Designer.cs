namespace LanriNia.Communicator.MusicPlayerPlugin
{
    partial class MusicPlayerSettingsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicPlayerSettingsDialog));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.addPathButton = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.removePathButton = new System.Windows.Forms.Button();
            this._rebuildChekBox = new System.Windows.Forms.CheckBox();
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
            this._okButton.Click += new System.EventHandler(this.OK_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // addPathButton
            // 
            resources.ApplyResources(this.addPathButton, "addPathButton");
            this.addPathButton.Name = "addPathButton";
            this.addPathButton.UseVisualStyleBackColor = true;
            this.addPathButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            // 
            // removePathButton
            // 
            resources.ApplyResources(this.removePathButton, "removePathButton");
            this.removePathButton.Name = "removePathButton";
            this.removePathButton.UseVisualStyleBackColor = true;
            this.removePathButton.Click += new System.EventHandler(this.button2_Click);
            // 
            // _rebuildChekBox
            // 
            resources.ApplyResources(this._rebuildChekBox, "_rebuildChekBox");
            this._rebuildChekBox.Name = "_rebuildChekBox";
            this._rebuildChekBox.UseVisualStyleBackColor = true;
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // MusicPlayerSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.removePathButton);
            this.Controls.Add(this.addPathButton);
            this.Controls.Add(this._rebuildChekBox);
            this.Name = "MusicPlayerSettingsDialog";
            this.Controls.SetChildIndex(this._rebuildChekBox, 0);
            this.Controls.SetChildIndex(this.addPathButton, 0);
            this.Controls.SetChildIndex(this.removePathButton, 0);
            this.Controls.SetChildIndex(this.listBox1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button addPathButton;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button removePathButton;
        private System.Windows.Forms.CheckBox _rebuildChekBox;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
    }
}
