namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    partial class SetKana25KeyboardPageActionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetKana25KeyboardPageActionDialog));
            this.radioButtonPage2 = new System.Windows.Forms.RadioButton();
            this.radioButtonPage1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonPage3 = new System.Windows.Forms.RadioButton();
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
            // radioButtonPage2
            // 
            resources.ApplyResources(this.radioButtonPage2, "radioButtonPage2");
            this.radioButtonPage2.Name = "radioButtonPage2";
            this.radioButtonPage2.TabStop = true;
            this.radioButtonPage2.UseVisualStyleBackColor = true;
            // 
            // radioButtonPage1
            // 
            resources.ApplyResources(this.radioButtonPage1, "radioButtonPage1");
            this.radioButtonPage1.Name = "radioButtonPage1";
            this.radioButtonPage1.TabStop = true;
            this.radioButtonPage1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButtonPage3
            // 
            resources.ApplyResources(this.radioButtonPage3, "radioButtonPage3");
            this.radioButtonPage3.Name = "radioButtonPage3";
            this.radioButtonPage3.TabStop = true;
            this.radioButtonPage3.UseVisualStyleBackColor = true;
            // 
            // SetKana25KeyboardPageActionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonPage3);
            this.Controls.Add(this.radioButtonPage2);
            this.Controls.Add(this.radioButtonPage1);
            this.Controls.Add(this.label1);
            this.Name = "SetKana25KeyboardPageActionDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.radioButtonPage1, 0);
            this.Controls.SetChildIndex(this.radioButtonPage2, 0);
            this.Controls.SetChildIndex(this.radioButtonPage3, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton radioButtonPage2;
        private System.Windows.Forms.RadioButton radioButtonPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonPage3;
    }
}
