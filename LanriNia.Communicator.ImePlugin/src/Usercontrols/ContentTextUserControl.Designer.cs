using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.ImePlugin.Usercontrols
{
    public partial class ContentTextUserControl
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContentTextUserControl));
            this.label1 = new Label();
            this._textBox = new TextBox();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this._textBox, "_textBox");
            this._textBox.Name = "_textBox";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this._textBox);
            base.Controls.Add(this.label1);
            base.Name = "ContentTextUserControl";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private Label label1;
        private TextBox _textBox;
    }
}
