/*
 * Editing panel with two labelled text boxes, laid out from the control's resources, whose
 * contents are exposed as Lower and Upper. LowerButtonType loads the "lower" and "upper" property
 * values into them in StartEdit and reads them back into those properties in StopEdit. The
 * properties read and write the text boxes directly, so no separate copy of the values is kept.
 */
namespace LanriNia.Communicator.KeyboardPlugin
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LanriNia.Communicator.PluginBase;

    public class LowerUpperUserControl : ButtonPropertiesUserControl
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private TextBox _lowerText;
        private TextBox _upperText;

        public LowerUpperUserControl()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LowerUpperUserControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._lowerText = new System.Windows.Forms.TextBox();
            this._upperText = new System.Windows.Forms.TextBox();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this._lowerText, "_lowerText");
            this._lowerText.Name = "_lowerText";
            resources.ApplyResources(this._upperText, "_upperText");
            this._upperText.Name = "_upperText";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this._upperText);
            base.Controls.Add(this._lowerText);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Name = "LowerUpperUserControl";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public string Lower
        {
            get
            {
                return this._lowerText.Text;
            }
            set
            {
                this._lowerText.Text = value;
            }
        }

        public string Upper
        {
            get
            {
                return this._upperText.Text;
            }
            set
            {
                this._upperText.Text = value;
            }
        }
    }

}
