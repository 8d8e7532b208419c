namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    partial class ActivationTypeCheckBoxUserControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationTypeCheckBoxUserControl));
            this._radioButtonSwitch = new System.Windows.Forms.RadioButton();
            this._radioButtonDwell = new System.Windows.Forms.RadioButton();
            this._radioButtonBlink = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _radioButtonSwitch
            // 
            resources.ApplyResources(this._radioButtonSwitch, "_radioButtonSwitch");
            this._radioButtonSwitch.Name = "_radioButtonSwitch";
            this._radioButtonSwitch.TabStop = true;
            this._radioButtonSwitch.UseVisualStyleBackColor = true;
            // 
            // _radioButtonDwell
            // 
            resources.ApplyResources(this._radioButtonDwell, "_radioButtonDwell");
            this._radioButtonDwell.Name = "_radioButtonDwell";
            this._radioButtonDwell.UseVisualStyleBackColor = true;
            // 
            // _radioButtonBlink
            // 
            resources.ApplyResources(this._radioButtonBlink, "_radioButtonBlink");
            this._radioButtonBlink.Name = "_radioButtonBlink";
            this._radioButtonBlink.TabStop = true;
            this._radioButtonBlink.UseVisualStyleBackColor = true;
            // 
            // ActivationTypeButtonUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonBlink);
            this.Controls.Add(this._radioButtonSwitch);
            this.Controls.Add(this._radioButtonDwell);
            this.Name = "ActivationTypeButtonUserControl";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton _radioButtonSwitch;
        private System.Windows.Forms.RadioButton _radioButtonDwell;
        private System.Windows.Forms.RadioButton _radioButtonBlink;
    }
}
