/*
 * Editing panel for a single button text: a label and a text box laid out from the control's
 * resources. ButtonText reads and writes the text box directly, and DigitsButtonType fills it in
 * StartEdit and reads it back in StopEdit.
 */
namespace LanriNia.Communicator.KeyboardPlugin
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LanriNia.Communicator.PluginBase;

    public class ContentTextUserControl : ButtonPropertiesUserControl
    {
        private IContainer components;
        private Label label1;
        private TextBox _textBox;

        public ContentTextUserControl()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentTextUserControl));
            this.label1 = new System.Windows.Forms.Label();
            this._textBox = new System.Windows.Forms.TextBox();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this._textBox, "_textBox");
            this._textBox.Name = "_textBox";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this._textBox);
            base.Controls.Add(this.label1);
            base.Name = "ContentTextUserControl";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public string ButtonText
        {
            get
            {
                return this._textBox.Text;
            }
            set
            {
                this._textBox.Text = value;
            }
        }
    }

}
