namespace LanriNia.Communicator.MiscellaneousPlugin
{
    partial class EnterEditModeDoalog
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterEditModeDoalog));
            this._blankPageCheck = new System.Windows.Forms.CheckBox();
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
            // _blankPageCheck
            // 
            resources.ApplyResources(this._blankPageCheck, "_blankPageCheck");
            this._blankPageCheck.Name = "_blankPageCheck";
            this._blankPageCheck.UseVisualStyleBackColor = true;
            // 
            // EnterEditModeDoalog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._blankPageCheck);
            this.Name = "EnterEditModeDoalog";
            this.Controls.SetChildIndex(this._blankPageCheck, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox _blankPageCheck;
    }
}
