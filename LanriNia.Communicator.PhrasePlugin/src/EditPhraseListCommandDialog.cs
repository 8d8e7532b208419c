/*
 * A settings dialog with two radio buttons that choose between a new phrase list and editing an
 * existing one. NewPhraseList maps that choice to a bool.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    public class EditPhraseListCommandDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public EditPhraseListCommandDialog()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The getter reads only the new-list button, so it returns false when neither button is
        /// checked. Setting false checks the edit button instead.
        /// </summary>
        public bool NewPhraseList
        {
            get
            {
                return _newPhraseListRadioButton.Checked;
            }
            set
            {
                if (value)
                {
                    _newPhraseListRadioButton.Checked = true;
                }
                else
                {
                    _editPhraseListRadioButton.Checked = true;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPhraseListCommandDialog));
            this._newPhraseListRadioButton = new System.Windows.Forms.RadioButton();
            this._editPhraseListRadioButton = new System.Windows.Forms.RadioButton();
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
            // _newPhraseListRadioButton
            // 
            resources.ApplyResources(this._newPhraseListRadioButton, "_newPhraseListRadioButton");
            this._newPhraseListRadioButton.Name = "_newPhraseListRadioButton";
            this._newPhraseListRadioButton.TabStop = true;
            this._newPhraseListRadioButton.UseVisualStyleBackColor = true;
            // 
            // _editPhraseListRadioButton
            // 
            resources.ApplyResources(this._editPhraseListRadioButton, "_editPhraseListRadioButton");
            this._editPhraseListRadioButton.Name = "_editPhraseListRadioButton";
            this._editPhraseListRadioButton.TabStop = true;
            this._editPhraseListRadioButton.UseVisualStyleBackColor = true;
            // 
            // EditPhraseListCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._editPhraseListRadioButton);
            this.Controls.Add(this._newPhraseListRadioButton);
            this.Name = "EditPhraseListCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._newPhraseListRadioButton, 0);
            this.Controls.SetChildIndex(this._editPhraseListRadioButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton _newPhraseListRadioButton;
        private System.Windows.Forms.RadioButton _editPhraseListRadioButton;
    }
}
