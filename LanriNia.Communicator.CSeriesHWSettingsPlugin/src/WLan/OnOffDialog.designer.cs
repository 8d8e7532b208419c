namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.WLan
{
    partial class OnOffDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnOffDialog));
            this._radioButtonOn = new System.Windows.Forms.RadioButton();
            this._radioButtonOff = new System.Windows.Forms.RadioButton();
            this._radioButtonToggle = new System.Windows.Forms.RadioButton();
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
            // _radioButtonOn
            // 
            resources.ApplyResources(this._radioButtonOn, "_radioButtonOn");
            this._radioButtonOn.Name = "_radioButtonOn";
            this._radioButtonOn.TabStop = true;
            this._radioButtonOn.UseVisualStyleBackColor = true;
            // 
            // _radioButtonOff
            // 
            resources.ApplyResources(this._radioButtonOff, "_radioButtonOff");
            this._radioButtonOff.Name = "_radioButtonOff";
            this._radioButtonOff.TabStop = true;
            this._radioButtonOff.UseVisualStyleBackColor = true;
            // 
            // _radioButtonToggle
            // 
            resources.ApplyResources(this._radioButtonToggle, "_radioButtonToggle");
            this._radioButtonToggle.Name = "_radioButtonToggle";
            this._radioButtonToggle.TabStop = true;
            this._radioButtonToggle.UseVisualStyleBackColor = true;
            // 
            // OnOffDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonOn);
            this.Controls.Add(this._radioButtonOff);
            this.Controls.Add(this._radioButtonToggle);
            this.Name = "OnOffDialog";
            this.Controls.SetChildIndex(this._radioButtonToggle, 0);
            this.Controls.SetChildIndex(this._radioButtonOff, 0);
            this.Controls.SetChildIndex(this._radioButtonOn, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _radioButtonOn;
        private System.Windows.Forms.RadioButton _radioButtonOff;
        private System.Windows.Forms.RadioButton _radioButtonToggle;
    }
}
