/*
 * Windows Forms user control that hosts an AudioDjStudio component, sets up its sound system on
 * construction and exposes the component through Audio.
 */
using AudioDjStudio;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public class MusicLibaryUserControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private AudioDjStudio.AudioDjStudio audioDjStudio1;

        public MusicLibaryUserControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the component field is created there.
            audioDjStudio1.InitSoundSystem(2, 0, 0, 0, 0);
        }

        /// <summary>
        /// Gives other code direct access to the hosted audio component.
        /// </summary>
        public AudioDjStudio.AudioDjStudio Audio
        {
            get { return audioDjStudio1; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicLibaryUserControl));
            this.audioDjStudio1 = new AudioDjStudio.AudioDjStudio();
            this.SuspendLayout();
            // 
            // audioDjStudio1
            // 
            this.audioDjStudio1.Fader = ((AudioDjStudio.FaderObject)(resources.GetObject("audioDjStudio1.Fader")));
            this.audioDjStudio1.Location = new System.Drawing.Point(46, 75);
            this.audioDjStudio1.Name = "audioDjStudio1";
            this.audioDjStudio1.Size = new System.Drawing.Size(48, 48);
            this.audioDjStudio1.TabIndex = 0;
            // 
            // MusicLibaryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.audioDjStudio1);
            this.Name = "MusicLibaryUserControl";
            this.ResumeLayout(false);

        }

    }
}
