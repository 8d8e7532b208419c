using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.ImePlugin.Usercontrols
{
    public partial class ContentTextCapitalSmall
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContentTextCapitalSmall));
            this.label1 = new Label();
            this.textBoxNotSelected = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBoxCapitalAbc = new TextBox();
            this.textBoxSmallAbc = new TextBox();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.textBoxNotSelected, "textBoxNotSelected");
            this.textBoxNotSelected.Name = "textBoxNotSelected";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.textBoxCapitalAbc, "textBoxCapitalAbc");
            this.textBoxCapitalAbc.Name = "textBoxCapitalAbc";
            resources.ApplyResources(this.textBoxSmallAbc, "textBoxSmallAbc");
            this.textBoxSmallAbc.Name = "textBoxSmallAbc";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.textBoxSmallAbc);
            base.Controls.Add(this.textBoxCapitalAbc);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBoxNotSelected);
            base.Controls.Add(this.label1);
            base.Name = "ContentTextCapitalSmall";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion
        private Label label1;
        private TextBox textBoxNotSelected;
        private Label label2;
        private Label label3;
        private TextBox textBoxCapitalAbc;
        private TextBox textBoxSmallAbc;
    }
}
