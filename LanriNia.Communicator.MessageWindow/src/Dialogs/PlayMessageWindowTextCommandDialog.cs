/*
 * Dialog with two check boxes, exposed as the bool properties Wait and Revers, and a read-only
 * text box whose text comes from resources. Each property reads and writes its check box's Checked
 * state directly, so nothing is stored apart from the controls.
 */
#region

using System.Windows.Forms;

#endregion

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    public class PlayMessageWindowTextCommandDialog : PluginUtilities.CommandDialog
    {
        public PlayMessageWindowTextCommandDialog() { InitializeComponent(); }

        public bool Wait
        {
            set
            {
                _waitCheckBox.Checked = value;
            }
            get { return _waitCheckBox.Checked; }
        }

        /// <summary>
        /// Revers is backed by _revertCheckBox.
        /// </summary>
        public bool Revers
        {
            set { _revertCheckBox.Checked = value; }
            get { return _revertCheckBox.Checked; }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayMessageWindowTextCommandDialog));
            this._waitCheckBox = new System.Windows.Forms.CheckBox();
            this._revertCheckBox = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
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
            // _revertCheckBox
            // 
            resources.ApplyResources(this._revertCheckBox, "_revertCheckBox");
            this._revertCheckBox.Name = "_revertCheckBox";
            this._revertCheckBox.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // PlayMessageWindowTextCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._waitCheckBox);
            this.Controls.Add(this._revertCheckBox);
            this.Controls.Add(this.textBox1);
            this.Name = "PlayMessageWindowTextCommandDialog";
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this._revertCheckBox, 0);
            this.Controls.SetChildIndex(this._waitCheckBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckBox _waitCheckBox;
        private CheckBox _revertCheckBox;
        private TextBox textBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
