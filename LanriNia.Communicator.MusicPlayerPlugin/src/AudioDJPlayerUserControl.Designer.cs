namespace LanriNia.Communicator.MusicPlayerPlugin{
    partial class AudioDJPlayerUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioDJPlayerUserControl));
            this.audioDjStudio = new AudioDjStudio.AudioDjStudio();
            this.SuspendLayout();
            // 
            // audioDjStudio
            // 
            this.audioDjStudio.Fader = ((AudioDjStudio.FaderObject)(resources.GetObject("audioDjStudio.Fader")));
            this.audioDjStudio.Location = new System.Drawing.Point(46, 50);
            this.audioDjStudio.Name = "audioDjStudio";
            this.audioDjStudio.Size = new System.Drawing.Size(48, 48);
            this.audioDjStudio.TabIndex = 0;
            this.audioDjStudio.SoundDone += new AudioDjStudio.AudioDjStudio.PlayerEventHandler(this.audioDjStudio1_SoundDone);
            this.audioDjStudio.SoundLoaded += new AudioDjStudio.AudioDjStudio.SoundLoadedEventHandler(this.audioDjStudio1_SoundLoaded);
            // 
            // AudioDJPlayerUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.audioDjStudio);
            this.Name = "AudioDJPlayerUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private AudioDjStudio.AudioDjStudio audioDjStudio;
    }
}
