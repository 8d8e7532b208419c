/*
 * A dialog built on CommandDialog that asks for singular or plural with two radio buttons, taking
 * its texts and layout from resources, and exposes the choice as a VerbNumber through Number.
 */
using LanriNia.Communicator.PluginUtilities;

using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Dialogs
{
    public class SetNumberCommandDialog : CommandDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _singularRadioBtn;
        private System.Windows.Forms.RadioButton _pluralRadioBtn;

        public SetNumberCommandDialog()
        {
            InitializeComponent();
        }

        public VerbNumber Number
        {
            // The singular button starts checked, so an untouched dialog reports SingularNumber,
            // and anything else reads as plural.
            get { return _singularRadioBtn.Checked ? VerbNumber.SingularNumber : VerbNumber.PluralNumber; }
            set
            {
                // Any value other than SingularNumber selects plural.
                if (value == VerbNumber.SingularNumber)
                    _singularRadioBtn.Checked = true;
                else
                    _pluralRadioBtn.Checked = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetNumberCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._singularRadioBtn = new System.Windows.Forms.RadioButton();
            this._pluralRadioBtn = new System.Windows.Forms.RadioButton();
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
            // _singularRadioBtn
            // 
            this._singularRadioBtn.Checked = true;
            resources.ApplyResources(this._singularRadioBtn, "_singularRadioBtn");
            this._singularRadioBtn.Name = "_singularRadioBtn";
            this._singularRadioBtn.TabStop = true;
            this._singularRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _pluralRadioBtn
            // 
            resources.ApplyResources(this._pluralRadioBtn, "_pluralRadioBtn");
            this._pluralRadioBtn.Name = "_pluralRadioBtn";
            this._pluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // SetNumberCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this._singularRadioBtn);
            this.Controls.Add(this._pluralRadioBtn);
            this.Name = "SetNumberCommandDialog";
            this.Controls.SetChildIndex(this._pluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._singularRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
        }
    }
}
