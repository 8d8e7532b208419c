namespace LanriNia.Communicator.Facebook.Forms
{
    partial class RequestReplyForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestReplyForm));
            this.radioConfirm = new System.Windows.Forms.RadioButton();
            this.radioIgnore = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioConfirm
            // 
            resources.ApplyResources(this.radioConfirm, "radioConfirm");
            this.radioConfirm.Name = "radioConfirm";
            this.radioConfirm.TabStop = true;
            this.radioConfirm.UseVisualStyleBackColor = true;
            this.radioConfirm.CheckedChanged += new System.EventHandler(this.RadioConfirmCheckedChanged);
            // 
            // radioIgnore
            // 
            resources.ApplyResources(this.radioIgnore, "radioIgnore");
            this.radioIgnore.Name = "radioIgnore";
            this.radioIgnore.TabStop = true;
            this.radioIgnore.UseVisualStyleBackColor = true;
            this.radioIgnore.CheckedChanged += new System.EventHandler(this.RadioIgnoreCheckedChanged);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOkClick);
            // 
            // RequestReplyForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.radioIgnore);
            this.Controls.Add(this.radioConfirm);
            this.Name = "RequestReplyForm";
            this.Controls.SetChildIndex(this.radioConfirm, 0);
            this.Controls.SetChildIndex(this.radioIgnore, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton radioConfirm;
        private System.Windows.Forms.RadioButton radioIgnore;
        private System.Windows.Forms.Button buttonOK;
    }
}
