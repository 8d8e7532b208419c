namespace LanriNia.Communicator.ContactsPlugin.Commands.Dialogs
{
    partial class SaveContactsListCommandDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveContactsListCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._errorMessagePageTextBox = new System.Windows.Forms.TextBox();
            this._selectErrorMessagePageBtn = new System.Windows.Forms.Button();
            this._clearErrorMessagePageBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._continueToPageTextBox = new System.Windows.Forms.TextBox();
            this._selectContinueToPageBtn = new System.Windows.Forms.Button();
            this._clearContinueToPageBtn = new System.Windows.Forms.Button();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _errorMessagePageTextBox
            // 
            resources.ApplyResources(this._errorMessagePageTextBox, "_errorMessagePageTextBox");
            this._errorMessagePageTextBox.Name = "_errorMessagePageTextBox";
            this._errorMessagePageTextBox.ReadOnly = true;
            this._errorMessagePageTextBox.TextChanged += new System.EventHandler(this._errorMessagePageTextBox_TextChanged);
            // 
            // _selectErrorMessagePageBtn
            // 
            resources.ApplyResources(this._selectErrorMessagePageBtn, "_selectErrorMessagePageBtn");
            this._selectErrorMessagePageBtn.Name = "_selectErrorMessagePageBtn";
            this._selectErrorMessagePageBtn.UseVisualStyleBackColor = true;
            this._selectErrorMessagePageBtn.Click += new System.EventHandler(this._selectErrorMessagePageBtn_Click);
            // 
            // _clearErrorMessagePageBtn
            // 
            resources.ApplyResources(this._clearErrorMessagePageBtn, "_clearErrorMessagePageBtn");
            this._clearErrorMessagePageBtn.Name = "_clearErrorMessagePageBtn";
            this._clearErrorMessagePageBtn.UseVisualStyleBackColor = true;
            this._clearErrorMessagePageBtn.Click += new System.EventHandler(this._clearErrorMessagePageBtn_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _continueToPageTextBox
            // 
            resources.ApplyResources(this._continueToPageTextBox, "_continueToPageTextBox");
            this._continueToPageTextBox.Name = "_continueToPageTextBox";
            this._continueToPageTextBox.ReadOnly = true;
            this._continueToPageTextBox.TextChanged += new System.EventHandler(this._continueToPageTextBox_TextChanged);
            // 
            // _selectContinueToPageBtn
            // 
            resources.ApplyResources(this._selectContinueToPageBtn, "_selectContinueToPageBtn");
            this._selectContinueToPageBtn.Name = "_selectContinueToPageBtn";
            this._selectContinueToPageBtn.UseVisualStyleBackColor = true;
            this._selectContinueToPageBtn.Click += new System.EventHandler(this._selectContinueToPageBtn_Click);
            // 
            // _clearContinueToPageBtn
            // 
            resources.ApplyResources(this._clearContinueToPageBtn, "_clearContinueToPageBtn");
            this._clearContinueToPageBtn.Name = "_clearContinueToPageBtn";
            this._clearContinueToPageBtn.UseVisualStyleBackColor = true;
            this._clearContinueToPageBtn.Click += new System.EventHandler(this._clearContinueToPageBtn_Click);
            // 
            // SaveContactsListCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._clearContinueToPageBtn);
            this.Controls.Add(this._selectContinueToPageBtn);
            this.Controls.Add(this._continueToPageTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._errorMessagePageTextBox);
            this.Controls.Add(this._selectErrorMessagePageBtn);
            this.Controls.Add(this._clearErrorMessagePageBtn);
            this.Controls.Add(this.label1);
            this.Name = "SaveContactsListCommandDialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._clearErrorMessagePageBtn, 0);
            this.Controls.SetChildIndex(this._selectErrorMessagePageBtn, 0);
            this.Controls.SetChildIndex(this._errorMessagePageTextBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._continueToPageTextBox, 0);
            this.Controls.SetChildIndex(this._selectContinueToPageBtn, 0);
            this.Controls.SetChildIndex(this._clearContinueToPageBtn, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _errorMessagePageTextBox;
        private System.Windows.Forms.Button _selectErrorMessagePageBtn;
        private System.Windows.Forms.Button _clearErrorMessagePageBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _continueToPageTextBox;
        private System.Windows.Forms.Button _selectContinueToPageBtn;
        private System.Windows.Forms.Button _clearContinueToPageBtn;
    }
}
