/*
 * Dialog with two radio buttons for choosing whether a go-to command moves one level up or
 * straight to the top. The constructor checks the radio that matches the stored choice, and the
 * caller reads SelectedOneUp after the dialog closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public class GotoDialog : CommandDialog
    {
        private IContainer components = null;
        private RadioButton _toTopRadio;
        private RadioButton _oneUpRadio;

        public bool SelectedOneUp
        {
            get
            {
                return _oneUpRadio.Checked;
            }
        }

        /// <summary>
        /// One radio is always checked here, so a SelectedOneUp of false means the to-top option
        /// was chosen.
        /// </summary>
        public GotoDialog(string name, bool oneUp)
        {
            InitializeComponent();
            DialogText = name;

            if (oneUp)
            {
                _oneUpRadio.Checked = true;
            }
            else
            {
                _toTopRadio.Checked = true;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GotoDialog));
            this._toTopRadio = new System.Windows.Forms.RadioButton();
            this._oneUpRadio = new System.Windows.Forms.RadioButton();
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
            // _toTopRadio
            // 
            resources.ApplyResources(this._toTopRadio, "_toTopRadio");
            this._toTopRadio.Name = "_toTopRadio";
            this._toTopRadio.TabStop = true;
            this._toTopRadio.UseVisualStyleBackColor = true;
            // 
            // _oneUpRadio
            // 
            resources.ApplyResources(this._oneUpRadio, "_oneUpRadio");
            this._oneUpRadio.Name = "_oneUpRadio";
            this._oneUpRadio.TabStop = true;
            this._oneUpRadio.UseVisualStyleBackColor = true;
            // 
            // GotoDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oneUpRadio);
            this.Controls.Add(this._toTopRadio);
            this.Name = "GotoDialog";
            this.Controls.SetChildIndex(this._toTopRadio, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._oneUpRadio, 0);
            this.ResumeLayout(false);

        }
    }
}
