/*
 * A dialog built on CommandDialog that asks for first, second or third person with three radio
 * buttons, with texts and layout loaded from resources. Person maps between the checked button and
 * a VerbPerson value in both directions.
 */
using LanriNia.Communicator.PluginUtilities;

using VSCommunicatorLib;


namespace LanriNia.Communicator.Grammar.Dialogs
{
    public class SetPersonsCommandDialog : CommandDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _firstPersonRadioBtn;
        private System.Windows.Forms.RadioButton _secondPersonRadioBtn;
        private System.Windows.Forms.RadioButton _thirdPersonRadioBtn;

        public SetPersonsCommandDialog()
        {
            InitializeComponent();
        }

        public VerbPerson Person
        {
            get
            {
                // None of the buttons is checked by default, so an untouched dialog falls through
                // to ThirdPerson, as does any state where the first two are unchecked.
                if (_firstPersonRadioBtn.Checked)
                    return VerbPerson.FirstPerson;
                else
                    if (_secondPersonRadioBtn.Checked)
                        return VerbPerson.SecondPerson;
                    else
                        return VerbPerson.ThirdPerson;
            }
            set
            {
                // Any value that is neither FirstPerson nor SecondPerson checks the third-person
                // button.
                if (value == VerbPerson.FirstPerson)
                    _firstPersonRadioBtn.Checked = true;
                else
                    if (value == VerbPerson.SecondPerson)
                        _secondPersonRadioBtn.Checked = true;
                    else
                        _thirdPersonRadioBtn.Checked = true;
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPersonsCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._firstPersonRadioBtn = new System.Windows.Forms.RadioButton();
            this._secondPersonRadioBtn = new System.Windows.Forms.RadioButton();
            this._thirdPersonRadioBtn = new System.Windows.Forms.RadioButton();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _firstPersonRadioBtn
            // 
            resources.ApplyResources(this._firstPersonRadioBtn, "_firstPersonRadioBtn");
            this._firstPersonRadioBtn.Name = "_firstPersonRadioBtn";
            this._firstPersonRadioBtn.TabStop = true;
            this._firstPersonRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _secondPersonRadioBtn
            // 
            resources.ApplyResources(this._secondPersonRadioBtn, "_secondPersonRadioBtn");
            this._secondPersonRadioBtn.Name = "_secondPersonRadioBtn";
            this._secondPersonRadioBtn.TabStop = true;
            this._secondPersonRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _thirdPersonRadioBtn
            // 
            resources.ApplyResources(this._thirdPersonRadioBtn, "_thirdPersonRadioBtn");
            this._thirdPersonRadioBtn.Name = "_thirdPersonRadioBtn";
            this._thirdPersonRadioBtn.TabStop = true;
            this._thirdPersonRadioBtn.UseVisualStyleBackColor = true;
            // 
            // SetPersonsCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this._firstPersonRadioBtn);
            this.Controls.Add(this._thirdPersonRadioBtn);
            this.Controls.Add(this._secondPersonRadioBtn);
            this.Name = "SetPersonsCommandDialog";
            this.Controls.SetChildIndex(this._secondPersonRadioBtn, 0);
            this.Controls.SetChildIndex(this._thirdPersonRadioBtn, 0);
            this.Controls.SetChildIndex(this._firstPersonRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
        }
    }
}
