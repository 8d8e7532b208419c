namespace LanriNia.Communicator.MusicPlayerPlugin
{
    partial class MusicPlayerShowMusicLibInfoCommandDialog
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

        #region CodeGeneratedByVisualStudioDesigner

        private System.Windows.Forms.RadioButton ShowArtist;
        private System.Windows.Forms.RadioButton ShowSongs;
        private System.Windows.Forms.RadioButton ShowAlbums;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicPlayerShowMusicLibInfoCommandDialog));
            this.ShowArtist = new System.Windows.Forms.RadioButton();
            this.ShowSongs = new System.Windows.Forms.RadioButton();
            this.ShowAlbums = new System.Windows.Forms.RadioButton();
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
            // ShowArtist
            // 
            this.ShowArtist.Checked = true;
            resources.ApplyResources(this.ShowArtist, "ShowArtist");
            this.ShowArtist.Name = "ShowArtist";
            this.ShowArtist.TabStop = true;
            this.ShowArtist.UseVisualStyleBackColor = true;
            // 
            // ShowSongs
            // 
            resources.ApplyResources(this.ShowSongs, "ShowSongs");
            this.ShowSongs.Name = "ShowSongs";
            this.ShowSongs.UseVisualStyleBackColor = true;
            // 
            // ShowAlbums
            // 
            resources.ApplyResources(this.ShowAlbums, "ShowAlbums");
            this.ShowAlbums.Name = "ShowAlbums";
            this.ShowAlbums.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // MusicPlayerShowMusicLibInfoCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ShowAlbums);
            this.Controls.Add(this.ShowSongs);
            this.Controls.Add(this.ShowArtist);
            this.Name = "MusicPlayerShowMusicLibInfoCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.ShowArtist, 0);
            this.Controls.SetChildIndex(this.ShowSongs, 0);
            this.Controls.SetChildIndex(this.ShowAlbums, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
