namespace LanriNia.Communicator.MusicPlayerPlugin
{
    partial class PlayNextPrevAlbumCommandDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayNextPrevAlbumCommandDialog));
            this._playNextRadioBtn = new System.Windows.Forms.RadioButton();
            this._playPrevRadioBtn = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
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
            // _playNextRadioBtn
            // 
            this._playNextRadioBtn.Checked = true;
            resources.ApplyResources(this._playNextRadioBtn, "_playNextRadioBtn");
            this._playNextRadioBtn.Name = "_playNextRadioBtn";
            this._playNextRadioBtn.TabStop = true;
            this._playNextRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _playPrevRadioBtn
            // 
            resources.ApplyResources(this._playPrevRadioBtn, "_playPrevRadioBtn");
            this._playPrevRadioBtn.Name = "_playPrevRadioBtn";
            this._playPrevRadioBtn.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PlayNextPrevAlbumCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this._playNextRadioBtn);
            this.Controls.Add(this._playPrevRadioBtn);
            this.Name = "PlayNextPrevAlbumCommandDialog";
            this.Controls.SetChildIndex(this._playPrevRadioBtn, 0);
            this.Controls.SetChildIndex(this._playNextRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton _playNextRadioBtn;
        private System.Windows.Forms.RadioButton _playPrevRadioBtn;
        private System.Windows.Forms.Label label1;
    }
}
