namespace LanriNia.Communicator.CoreSettings
{
    partial class SoundSettingsCommandDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton _defaultPageRadioButton;
        private System.Windows.Forms.RadioButton _audibleCueRadioButton;
        private System.Windows.Forms.RadioButton _readAsYouTypeRadioButton;
        private System.Windows.Forms.RadioButton _playbackDevicesRadioButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundSettingsCommandDialog));
            this._defaultPageRadioButton = new System.Windows.Forms.RadioButton();
            this._audibleCueRadioButton = new System.Windows.Forms.RadioButton();
            this._readAsYouTypeRadioButton = new System.Windows.Forms.RadioButton();
            this._playbackDevicesRadioButton = new System.Windows.Forms.RadioButton();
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
            // _defaultPageRadioButton
            // 
            resources.ApplyResources(this._defaultPageRadioButton, "_defaultPageRadioButton");
            this._defaultPageRadioButton.Name = "_defaultPageRadioButton";
            this._defaultPageRadioButton.TabStop = true;
            this._defaultPageRadioButton.UseVisualStyleBackColor = true;
            // 
            // _audibleCueRadioButton
            // 
            resources.ApplyResources(this._audibleCueRadioButton, "_audibleCueRadioButton");
            this._audibleCueRadioButton.Name = "_audibleCueRadioButton";
            this._audibleCueRadioButton.TabStop = true;
            this._audibleCueRadioButton.UseVisualStyleBackColor = true;
            // 
            // _readAsYouTypeRadioButton
            // 
            resources.ApplyResources(this._readAsYouTypeRadioButton, "_readAsYouTypeRadioButton");
            this._readAsYouTypeRadioButton.Name = "_readAsYouTypeRadioButton";
            this._readAsYouTypeRadioButton.TabStop = true;
            this._readAsYouTypeRadioButton.UseVisualStyleBackColor = true;
            // 
            // _playbackDevicesRadioButton
            // 
            resources.ApplyResources(this._playbackDevicesRadioButton, "_playbackDevicesRadioButton");
            this._playbackDevicesRadioButton.Name = "_playbackDevicesRadioButton";
            this._playbackDevicesRadioButton.TabStop = true;
            this._playbackDevicesRadioButton.UseVisualStyleBackColor = true;
            // 
            // SoundSettingsCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._playbackDevicesRadioButton);
            this.Controls.Add(this._readAsYouTypeRadioButton);
            this.Controls.Add(this._audibleCueRadioButton);
            this.Controls.Add(this._defaultPageRadioButton);
            this.Name = "SoundSettingsCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._defaultPageRadioButton, 0);
            this.Controls.SetChildIndex(this._audibleCueRadioButton, 0);
            this.Controls.SetChildIndex(this._readAsYouTypeRadioButton, 0);
            this.Controls.SetChildIndex(this._playbackDevicesRadioButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
