/*
 * A dialog built on CommandDialog for choosing which message window a command connects to and, in
 * one mode, whether to ask for saving. The constructor flag decides which control is visible: the
 * same-as-open radio button or the ask-for-save check box. ConnectedMessageWindow maps the three
 * radio buttons to and from the ConnectTo enum. AskForSave reads and writes the check box. Texts
 * and layout come from the form's resources.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.TextFiles.Dialogs
{
    public class SetMessageWindowDialog : CommandDialog
    {
        public enum ConnectTo { ActiveMessageWindow, VariabelMessageWindow, SameAsOpen }

        private IContainer components;
        private System.Windows.Forms.RadioButton _radioActive;
        private System.Windows.Forms.RadioButton _radioVariable;
        private System.Windows.Forms.CheckBox _askForSaveCB;
        private System.Windows.Forms.RadioButton _radioSameAsOpen;

        /// <summary>
        /// Even when showSameAsRadio is false and that radio is hidden, ConnectedMessageWindow
        /// still returns SameAsOpen if neither of the other radios is checked.
        /// </summary>
        public SetMessageWindowDialog(bool showSameAsRadio)
        {
            InitializeComponent();
            if (showSameAsRadio)
            {
                this._radioSameAsOpen.Visible = true;
                this._askForSaveCB.Visible = false;
            }
            else
            {
                this._radioSameAsOpen.Visible = false;
                this._askForSaveCB.Visible = true;
            }
            return;
        }

        public SetMessageWindowDialog.ConnectTo ConnectedMessageWindow
        {
            get
            {
                if (this._radioActive.Checked)
                {
                    return SetMessageWindowDialog.ConnectTo.ActiveMessageWindow;
                }
                if (this._radioVariable.Checked)
                {
                    return SetMessageWindowDialog.ConnectTo.VariabelMessageWindow;
                }
                // This is the fallback whenever neither of the first two radios is checked,
                // including when no radio is checked at all.
                return SetMessageWindowDialog.ConnectTo.SameAsOpen;
            }
            set
            {
                switch (value)
                {
                    case SetMessageWindowDialog.ConnectTo.ActiveMessageWindow:
                        this._radioActive.Checked = true;
                        break;
                    case SetMessageWindowDialog.ConnectTo.VariabelMessageWindow:
                        this._radioVariable.Checked = true;
                        break;
                    // Any value other than the two named ones checks the same-as-open radio, even
                    // while it is hidden.
                    default:
                        this._radioSameAsOpen.Checked = true;
                        break;
                }
                return;
            }
        }

        public bool AskForSave
        {
            get
            {
                return this._askForSaveCB.Checked;
            }
            set
            {
                this._askForSaveCB.Checked = value;
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
            return;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMessageWindowDialog));
            this._radioActive = new System.Windows.Forms.RadioButton();
            this._radioVariable = new System.Windows.Forms.RadioButton();
            this._askForSaveCB = new System.Windows.Forms.CheckBox();
            this._radioSameAsOpen = new System.Windows.Forms.RadioButton();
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
            // _radioActive
            // 
            resources.ApplyResources(this._radioActive, "_radioActive");
            this._radioActive.Name = "_radioActive";
            this._radioActive.TabStop = true;
            this._radioActive.UseVisualStyleBackColor = true;
            // 
            // _radioVariable
            // 
            resources.ApplyResources(this._radioVariable, "_radioVariable");
            this._radioVariable.Name = "_radioVariable";
            this._radioVariable.TabStop = true;
            this._radioVariable.UseVisualStyleBackColor = true;
            // 
            // _askForSaveCB
            // 
            resources.ApplyResources(this._askForSaveCB, "_askForSaveCB");
            this._askForSaveCB.Name = "_askForSaveCB";
            this._askForSaveCB.UseVisualStyleBackColor = true;
            // 
            // _radioSameAsOpen
            // 
            resources.ApplyResources(this._radioSameAsOpen, "_radioSameAsOpen");
            this._radioSameAsOpen.Name = "_radioSameAsOpen";
            this._radioSameAsOpen.TabStop = true;
            this._radioSameAsOpen.UseVisualStyleBackColor = true;
            // 
            // SetMessageWindowDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioSameAsOpen);
            this.Controls.Add(this._askForSaveCB);
            this.Controls.Add(this._radioVariable);
            this.Controls.Add(this._radioActive);
            this.Name = "SetMessageWindowDialog";
            this.Controls.SetChildIndex(this._radioActive, 0);
            this.Controls.SetChildIndex(this._radioVariable, 0);
            this.Controls.SetChildIndex(this._askForSaveCB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._radioSameAsOpen, 0);
            this.ResumeLayout(false);
        }
    }
}
