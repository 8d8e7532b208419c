/*
 * Configuration dialog for EditPhraseCommand with two radio buttons, one for a new phrase and one
 * for editing the selected phrase, exposed as the single bool NewPhrase. The OK and Cancel buttons
 * come from the CommandDialog base. Text and layout of all controls are applied from the form's
 * resources.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PhrasePlugin.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PhrasePlugin
{
    public class EditPhraseCommandDialog : CommandDialog
    {
        private System.ComponentModel.IContainer components;

        private RadioButton _newPhraseRadioButton;

        private RadioButton _editPhraseRadioButton;

        public EditPhraseCommandDialog() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the new-phrase button is checked. Setting false checks the edit button
        /// instead, and because both radio buttons sit in the same form, checking one unchecks the
        /// other.
        /// </summary>
        public bool NewPhrase
        {
            get
            {
                return _newPhraseRadioButton.Checked;
            }
            set
            {
                if (value)
                {
                    _newPhraseRadioButton.Checked = true;
                }
                else
                {
                    _editPhraseRadioButton.Checked = true;
                }
            }
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPhraseCommandDialog));
            this._newPhraseRadioButton = new System.Windows.Forms.RadioButton();
            this._editPhraseRadioButton = new System.Windows.Forms.RadioButton();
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
            // _newPhraseRadioButton
            // 
            resources.ApplyResources(this._newPhraseRadioButton, "_newPhraseRadioButton");
            this._newPhraseRadioButton.Name = "_newPhraseRadioButton";
            this._newPhraseRadioButton.TabStop = true;
            this._newPhraseRadioButton.UseVisualStyleBackColor = true;
            // 
            // _editPhraseRadioButton
            // 
            resources.ApplyResources(this._editPhraseRadioButton, "_editPhraseRadioButton");
            this._editPhraseRadioButton.Name = "_editPhraseRadioButton";
            this._editPhraseRadioButton.TabStop = true;
            this._editPhraseRadioButton.UseVisualStyleBackColor = true;
            // 
            // EditPhraseCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._editPhraseRadioButton);
            this.Controls.Add(this._newPhraseRadioButton);
            this.Name = "EditPhraseCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._newPhraseRadioButton, 0);
            this.Controls.SetChildIndex(this._editPhraseRadioButton, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
