namespace LanriNia.Communicator.Facebook.Forms
{
    partial class HtmlFormSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlFormSelector));
            this.radioEmail = new System.Windows.Forms.RadioButton();
            this.radioPassword = new System.Windows.Forms.RadioButton();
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
            // radioEmail
            // 
            resources.ApplyResources(this.radioEmail, "radioEmail");
            this.radioEmail.Name = "radioEmail";
            this.radioEmail.TabStop = true;
            this.radioEmail.UseVisualStyleBackColor = true;
            this.radioEmail.CheckedChanged += new System.EventHandler(this.RadioEmailCheckedChanged);
            // 
            // radioPassword
            // 
            resources.ApplyResources(this.radioPassword, "radioPassword");
            this.radioPassword.Name = "radioPassword";
            this.radioPassword.TabStop = true;
            this.radioPassword.UseVisualStyleBackColor = true;
            this.radioPassword.CheckedChanged += new System.EventHandler(this.RadioPasswordCheckedChanged);
            // 
            // HtmlFormSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioPassword);
            this.Controls.Add(this.radioEmail);
            this.Name = "HtmlFormSelector";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.radioEmail, 0);
            this.Controls.SetChildIndex(this.radioPassword, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton radioEmail;
        private System.Windows.Forms.RadioButton radioPassword;
    }
}
