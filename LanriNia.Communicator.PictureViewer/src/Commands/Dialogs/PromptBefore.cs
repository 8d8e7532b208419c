/*
 * Dialog with a single check box. The constructor shows the previous setting, and Prompt returns
 * whether the box is checked when the caller reads it after the dialog closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public class PromptBefore : CommandDialog
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox _promptCheckBox;

        public bool Prompt
        {
            get { return _promptCheckBox.Checked; }
        }

        /// <summary>
        /// name becomes the dialog's heading text through the inherited DialogText; previous only
        /// seeds the check box and is not stored anywhere else.
        /// </summary>
        public PromptBefore(string name, bool previous)
        {
            InitializeComponent();
            this.DialogText = name;
            _promptCheckBox.Checked = previous;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PromptBefore));
            this._promptCheckBox = new System.Windows.Forms.CheckBox();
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
            // _promptCheckBox
            // 
            resources.ApplyResources(this._promptCheckBox, "_promptCheckBox");
            this._promptCheckBox.Name = "_promptCheckBox";
            this._promptCheckBox.UseVisualStyleBackColor = true;
            // 
            // PromptBefore
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._promptCheckBox);
            this.Name = "PromptBefore";
            this.Controls.SetChildIndex(this._promptCheckBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }
    }
}
