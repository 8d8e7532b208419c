using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.HomePage
{
    public partial class MoveActiveSelectedDisplayCommandDialog
    {
        private IContainer components;
        private ContentContextChooserUserControl _contextChooser;
        private Label label1;
        private Label label2;
        private RadioButton _topRadio;
        private Panel panel1;
        private RadioButton _bottomRadio;
        private RadioButton _downRadio;
        private RadioButton _upRadio;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MoveActiveSelectedDisplayCommandDialog));
            _contextChooser = new ContentContextChooserUserControl();
            label1 = new Label();
            label2 = new Label();
            _topRadio = new RadioButton();
            panel1 = new Panel();
            _bottomRadio = new RadioButton();
            _downRadio = new RadioButton();
            _upRadio = new RadioButton();
            panel1.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(_cancelButton, "_cancelButton");
            resources.ApplyResources(_okButton, "_okButton");

            resources.ApplyResources(_contextChooser, "_contextChooser");
            _contextChooser.Name = "_contextChooser";
            _contextChooser.SelectedContentContextName = "";
            _contextChooser.ContentContextChangedValidityEvent += new ContentContextChooserUserControl.ContentContextChangedValidityDelegate(_contextChooser_ContentContextChangedValidityEvent);

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            resources.ApplyResources(_topRadio, "_topRadio");
            _topRadio.Checked = true;
            _topRadio.Name = "_topRadio";
            _topRadio.TabStop = true;
            _topRadio.UseVisualStyleBackColor = true;

            panel1.Controls.Add(_bottomRadio);
            panel1.Controls.Add(_downRadio);
            panel1.Controls.Add(_upRadio);
            panel1.Controls.Add(_topRadio);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";

            resources.ApplyResources(_bottomRadio, "_bottomRadio");
            _bottomRadio.Name = "_bottomRadio";
            _bottomRadio.UseVisualStyleBackColor = true;

            resources.ApplyResources(_downRadio, "_downRadio");
            _downRadio.Name = "_downRadio";
            _downRadio.UseVisualStyleBackColor = true;

            resources.ApplyResources(_upRadio, "_upRadio");
            _upRadio.Name = "_upRadio";
            _upRadio.UseVisualStyleBackColor = true;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(_contextChooser);
            Name = "MoveActiveSelectedDisplayCommandDialog";
            Controls.SetChildIndex(_contextChooser, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(panel1, 0);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
