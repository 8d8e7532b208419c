/*
 * A command settings dialog that adds one check box to the shared OK/Cancel dialog and exposes its
 * state as Wait. Layout and text come from the form's resources.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PhrasePlugin.Dialogs
{
    public class SayPhraseCommandDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public SayPhraseCommandDialog()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reads and writes the check box directly, so it relies on InitializeComponent having
        /// created the box in the constructor.
        /// </summary>
        public bool Wait
        {
            get
            {
                return _waitCheckBox.Checked;
            }
            set
            {
                _waitCheckBox.Checked = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SayPhraseCommandDialog));
            this._waitCheckBox = new System.Windows.Forms.CheckBox();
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
            // _waitCheckBox
            // 
            resources.ApplyResources(this._waitCheckBox, "_waitCheckBox");
            this._waitCheckBox.Name = "_waitCheckBox";
            this._waitCheckBox.UseVisualStyleBackColor = true;
            // 
            // SayPhraseCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._waitCheckBox);
            this.Name = "SayPhraseCommandDialog";
            this.Controls.SetChildIndex(this._waitCheckBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _waitCheckBox;
    }
}
