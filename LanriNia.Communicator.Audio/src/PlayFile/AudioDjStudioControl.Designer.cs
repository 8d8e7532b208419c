using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.Audio.PlayFile
{
  partial class AudioDjStudioControl
  {
    private IContainer components = null;
    private AudioDjStudio.AudioDjStudio audioDjStudio1;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(AudioDjStudioControl) );
      this.audioDjStudio1 = new AudioDjStudio.AudioDjStudio();
      this.SuspendLayout();
      // 
      // audioDjStudio1
      // 
      this.audioDjStudio1.EnableSpeakers = true;
      this.audioDjStudio1.Fader = ( AudioDjStudio.FaderObject )( resources.GetObject( "audioDjStudio1.Fader" ) );
      this.audioDjStudio1.LastError = AudioDjStudio.enumErrorCodes.adsENoErr;
      this.audioDjStudio1.Location = new System.Drawing.Point( 13, 12 );
      this.audioDjStudio1.Name = "audioDjStudio1";
      this.audioDjStudio1.Size = new System.Drawing.Size( 48, 48 );
      this.audioDjStudio1.TabIndex = 0;
      // 
      // AudioDjStudioControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.audioDjStudio1 );
      this.Name = "AudioDjStudioControl";
      this.Size = new System.Drawing.Size( 74, 72 );
      this.ResumeLayout( false );
    }
  }
}
