/*
 * A dialog for typing a new name, derived from OKCancleDialog. Each edit of the text box
 * recomputes NameChanged by comparing the box with OrginaleName. It also enables the inherited OK
 * button only while the box is not empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.MyRecordedSounds {
    public class RenameDialog : OKCancleDialog {
        private bool _nameChanged;
        private IContainer components;
        private Label label1;
        public TextBox _newNameTextBox;
        private string _orginaleName = string.Empty;

        public RenameDialog() {
            this.InitializeComponent();
        }

        public bool NameChanged {
            get { return this._nameChanged; }
            set { this._nameChanged = value; }
        }

        public string OrginaleName {
            get { return this._orginaleName; }
            set { this._orginaleName = value; }
        }

        private void NewNameTextBoxTextChanged(object sender, EventArgs e) {
            // The comparison is case-sensitive, so changing only letter case counts as a change.
            // OrginaleName starts empty, so if it is never set, any non-empty text counts as
            // changed.
            this._nameChanged = !this._orginaleName.Equals(this._newNameTextBox.Text);
            this._okButton.Enabled = this._newNameTextBox.Text.Length != 0;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            var manager = new System.ComponentModel.ComponentResourceManager(typeof(RenameDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._newNameTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            manager.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            manager.ApplyResources(this._okButton, "_okButton");
            // 
            // label1
            // 
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _newNameTextBox
            // 
            manager.ApplyResources(this._newNameTextBox, "_newNameTextBox");
            this._newNameTextBox.Name = "_newNameTextBox";
            this._newNameTextBox.TextChanged += new System.EventHandler(this.NewNameTextBoxTextChanged);
            // 
            // RenameDialog
            // 
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._newNameTextBox);
            this.Controls.Add(this.label1);
            this.Name = "RenameDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._newNameTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
