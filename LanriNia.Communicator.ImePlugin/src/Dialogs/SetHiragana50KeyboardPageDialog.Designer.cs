namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    partial class SetHiragana50KeyboardPageDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetHiragana50KeyboardPageDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonPage1 = new System.Windows.Forms.RadioButton();
            this.radioButtonPage2 = new System.Windows.Forms.RadioButton();
            this.radioButtonToggle = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButtonPage1
            // 
            resources.ApplyResources(this.radioButtonPage1, "radioButtonPage1");
            this.radioButtonPage1.Name = "radioButtonPage1";
            this.radioButtonPage1.TabStop = true;
            this.radioButtonPage1.UseVisualStyleBackColor = true;
            // 
            // radioButtonPage2
            // 
            resources.ApplyResources(this.radioButtonPage2, "radioButtonPage2");
            this.radioButtonPage2.Name = "radioButtonPage2";
            this.radioButtonPage2.TabStop = true;
            this.radioButtonPage2.UseVisualStyleBackColor = true;
            // 
            // radioButtonToggle
            // 
            resources.ApplyResources(this.radioButtonToggle, "radioButtonToggle");
            this.radioButtonToggle.Name = "radioButtonToggle";
            this.radioButtonToggle.TabStop = true;
            this.radioButtonToggle.UseVisualStyleBackColor = true;
            // 
            // SetHiragana50KeyboardPageDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonToggle);
            this.Controls.Add(this.radioButtonPage2);
            this.Controls.Add(this.radioButtonPage1);
            this.Controls.Add(this.label1);
            this.Name = "SetHiragana50KeyboardPageDialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.radioButtonPage1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.radioButtonPage2, 0);
            this.Controls.SetChildIndex(this.radioButtonToggle, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonPage1;
        private System.Windows.Forms.RadioButton radioButtonPage2;
        private System.Windows.Forms.RadioButton radioButtonToggle;
    }
}
