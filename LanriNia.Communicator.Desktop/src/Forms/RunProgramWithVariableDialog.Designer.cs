namespace LanriNia.Communicator.Desktop.Forms
{
    partial class RunProgramWithVariableDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunProgramWithVariableDialog));
            this._targetFoldersListBox = new System.Windows.Forms.ListBox();
            this._targetFileNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._addFolderButton = new System.Windows.Forms.Button();
            this._vaiableNameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._removeFolderButton = new System.Windows.Forms.Button();
            this._editFolderButton = new System.Windows.Forms.Button();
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
            // _targetFoldersListBox
            // 
            this._targetFoldersListBox.FormattingEnabled = true;
            resources.ApplyResources(this._targetFoldersListBox, "_targetFoldersListBox");
            this._targetFoldersListBox.Name = "_targetFoldersListBox";
            // 
            // _targetFileNameTextBox
            // 
            resources.ApplyResources(this._targetFileNameTextBox, "_targetFileNameTextBox");
            this._targetFileNameTextBox.Name = "_targetFileNameTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _addFolderButton
            // 
            resources.ApplyResources(this._addFolderButton, "_addFolderButton");
            this._addFolderButton.Name = "_addFolderButton";
            this._addFolderButton.UseVisualStyleBackColor = true;
            this._addFolderButton.Click += new System.EventHandler(this.AddFolderButtonClick);
            // 
            // _vaiableNameTextBox
            // 
            resources.ApplyResources(this._vaiableNameTextBox, "_vaiableNameTextBox");
            this._vaiableNameTextBox.Name = "_vaiableNameTextBox";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _removeFolderButton
            // 
            resources.ApplyResources(this._removeFolderButton, "_removeFolderButton");
            this._removeFolderButton.Name = "_removeFolderButton";
            this._removeFolderButton.UseVisualStyleBackColor = true;
            this._removeFolderButton.Click += new System.EventHandler(this.RemoveFolderButtonClick);
            // 
            // _editFolderButton
            // 
            resources.ApplyResources(this._editFolderButton, "_editFolderButton");
            this._editFolderButton.Name = "_editFolderButton";
            this._editFolderButton.UseVisualStyleBackColor = true;
            this._editFolderButton.Click += new System.EventHandler(this.EditFolderButtonClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._editFolderButton);
            this.Controls.Add(this._removeFolderButton);
            this.Controls.Add(this._vaiableNameTextBox);
            this.Controls.Add(this._addFolderButton);
            this.Controls.Add(this._targetFileNameTextBox);
            this.Controls.Add(this._targetFoldersListBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Name = "RunProgramWithVariableDialog";
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._targetFoldersListBox, 0);
            this.Controls.SetChildIndex(this._targetFileNameTextBox, 0);
            this.Controls.SetChildIndex(this._addFolderButton, 0);
            this.Controls.SetChildIndex(this._vaiableNameTextBox, 0);
            this.Controls.SetChildIndex(this._removeFolderButton, 0);
            this.Controls.SetChildIndex(this._editFolderButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox _targetFoldersListBox;
        private System.Windows.Forms.TextBox _targetFileNameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _addFolderButton;
        private System.Windows.Forms.TextBox _vaiableNameTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button _removeFolderButton;
        private System.Windows.Forms.Button _editFolderButton;
    }
}
