namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    partial class ScrollDirectionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrollDirectionDialog));
            this.scrollDownRadio = new System.Windows.Forms.RadioButton();
            this.scrollUpRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonOneUp = new System.Windows.Forms.RadioButton();
            this.radioButtonOneDown = new System.Windows.Forms.RadioButton();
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
            // scrollDownRadio
            // 
            resources.ApplyResources(this.scrollDownRadio, "scrollDownRadio");
            this.scrollDownRadio.Name = "scrollDownRadio";
            this.scrollDownRadio.TabStop = true;
            this.scrollDownRadio.UseVisualStyleBackColor = true;
            // 
            // scrollUpRadio
            // 
            resources.ApplyResources(this.scrollUpRadio, "scrollUpRadio");
            this.scrollUpRadio.Name = "scrollUpRadio";
            this.scrollUpRadio.TabStop = true;
            this.scrollUpRadio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButtonOneUp
            // 
            resources.ApplyResources(this.radioButtonOneUp, "radioButtonOneUp");
            this.radioButtonOneUp.Name = "radioButtonOneUp";
            this.radioButtonOneUp.TabStop = true;
            this.radioButtonOneUp.UseVisualStyleBackColor = true;
            // 
            // radioButtonOneDown
            // 
            resources.ApplyResources(this.radioButtonOneDown, "radioButtonOneDown");
            this.radioButtonOneDown.Name = "radioButtonOneDown";
            this.radioButtonOneDown.TabStop = true;
            this.radioButtonOneDown.UseVisualStyleBackColor = true;
            // 
            // ScrollDirectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonOneDown);
            this.Controls.Add(this.radioButtonOneUp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.scrollDownRadio);
            this.Controls.Add(this.scrollUpRadio);
            this.Name = "ScrollDirectionDialog";
            this.Controls.SetChildIndex(this.scrollUpRadio, 0);
            this.Controls.SetChildIndex(this.scrollDownRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.radioButtonOneUp, 0);
            this.Controls.SetChildIndex(this.radioButtonOneDown, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton scrollDownRadio;
        private System.Windows.Forms.RadioButton scrollUpRadio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonOneUp;
        private System.Windows.Forms.RadioButton radioButtonOneDown;
    }
}
