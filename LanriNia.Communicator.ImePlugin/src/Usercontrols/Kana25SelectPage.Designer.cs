using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.ImePlugin.Usercontrols
{
    public partial class Kana25SelectPage
    {
        private IContainer components = null;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Kana25SelectPage));
            this.radioButtonPage1 = new RadioButton();
            this.radioButtonPage2 = new RadioButton();
            this.radioButtonPage3 = new RadioButton();
            base.SuspendLayout();
            resources.ApplyResources(this.radioButtonPage1, "radioButtonPage1");
            this.radioButtonPage1.Name = "radioButtonPage1";
            this.radioButtonPage1.TabStop = true;
            this.radioButtonPage1.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.radioButtonPage2, "radioButtonPage2");
            this.radioButtonPage2.Name = "radioButtonPage2";
            this.radioButtonPage2.TabStop = true;
            this.radioButtonPage2.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.radioButtonPage3, "radioButtonPage3");
            this.radioButtonPage3.Name = "radioButtonPage3";
            this.radioButtonPage3.TabStop = true;
            this.radioButtonPage3.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.radioButtonPage3);
            base.Controls.Add(this.radioButtonPage2);
            base.Controls.Add(this.radioButtonPage1);
            base.Name = "Kana25SelectPage";
            base.ResumeLayout(false);
        }

        private RadioButton radioButtonPage1;
        private RadioButton radioButtonPage2;
        private RadioButton radioButtonPage3;
    }
}
