namespace LanriNia.Communicator.Desktop.Forms
{
    partial class AddFolderDialog
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the control.
        /// </summary>
        /// <param name="disposing">true if the control is being disposed; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFolderDialog));
            this._folderPathTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._browseFolderButton = new System.Windows.Forms.Button();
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
            // _folderPathTextBox
            // 
            resources.ApplyResources(this._folderPathTextBox, "_folderPathTextBox");
            this._folderPathTextBox.Name = "_folderPathTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _browseFolderButton
            // 
            resources.ApplyResources(this._browseFolderButton, "_browseFolderButton");
            this._browseFolderButton.Name = "_browseFolderButton";
            this._browseFolderButton.UseVisualStyleBackColor = true;
            this._browseFolderButton.Click += new System.EventHandler(this.BrowseFolderButtonClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._browseFolderButton);
            this.Controls.Add(this._folderPathTextBox);
            this.Controls.Add(this.label1);
            this.Name = "AddFolderDialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._folderPathTextBox, 0);
            this.Controls.SetChildIndex(this._browseFolderButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox _folderPathTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _browseFolderButton;
    }
}
