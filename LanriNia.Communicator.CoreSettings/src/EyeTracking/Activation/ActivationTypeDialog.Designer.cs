namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    partial class ActivationTypeDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationTypeDialog));
            this._radioButtonBlink = new System.Windows.Forms.RadioButton();
            this._radioButtonDwell = new System.Windows.Forms.RadioButton();
            this._radioButtonSwitch = new System.Windows.Forms.RadioButton();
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
            // _radioButtonBlink
            // 
            resources.ApplyResources(this._radioButtonBlink, "_radioButtonBlink");
            this._radioButtonBlink.Name = "_radioButtonBlink";
            this._radioButtonBlink.UseVisualStyleBackColor = true;
            // 
            // _radioButtonDwell
            // 
            this._radioButtonDwell.Checked = true;
            resources.ApplyResources(this._radioButtonDwell, "_radioButtonDwell");
            this._radioButtonDwell.Name = "_radioButtonDwell";
            this._radioButtonDwell.TabStop = true;
            this._radioButtonDwell.UseVisualStyleBackColor = true;
            // 
            // _radioButtonSwitch
            // 
            resources.ApplyResources(this._radioButtonSwitch, "_radioButtonSwitch");
            this._radioButtonSwitch.Name = "_radioButtonSwitch";
            this._radioButtonSwitch.UseVisualStyleBackColor = true;
            // 
            // ActivationTypeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._radioButtonBlink);
            this.Controls.Add(this._radioButtonDwell);
            this.Controls.Add(this._radioButtonSwitch);
            this.Name = "ActivationTypeDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._radioButtonSwitch, 0);
            this.Controls.SetChildIndex(this._radioButtonDwell, 0);
            this.Controls.SetChildIndex(this._radioButtonBlink, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton _radioButtonBlink;
        private System.Windows.Forms.RadioButton _radioButtonDwell;
        private System.Windows.Forms.RadioButton _radioButtonSwitch;
    }
}
