namespace LanriNia.Communicator.MiscellaneousPlugin
{
    partial class TriggerButtonActionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerButtonActionDialog));
            this._displayButtonCombo = new LanriNia.Communicator.PluginUtilities.Displays.ObjectsCombo();
            this.label1 = new System.Windows.Forms.Label();
            this._noButtonsOnPageLable = new System.Windows.Forms.Label();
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
            // _displayButtonCombo
            // 
            this._displayButtonCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this._displayButtonCombo, "_displayButtonCombo");
            this._displayButtonCombo.Name = "_displayButtonCombo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _noButtonsOnPageLable
            // 
            this._noButtonsOnPageLable.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this._noButtonsOnPageLable, "_noButtonsOnPageLable");
            this._noButtonsOnPageLable.Name = "_noButtonsOnPageLable";
            // 
            // TriggerButtonActionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._noButtonsOnPageLable);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._displayButtonCombo);
            this.Name = "TriggerButtonActionDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._displayButtonCombo, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._noButtonsOnPageLable, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PluginUtilities.Displays.ObjectsCombo _displayButtonCombo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _noButtonsOnPageLable;

    }
}
