/*
 * Hosts the AudioSoundRecorder component in a WinForms UserControl so code can create it and reach
 * it through the property. Dispose releases the designer's component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using AudioSoundRecorder;

namespace LanriNia.Communicator.Audio.Recording
{
    public class AudioSoundRecorderUserControl : UserControl
    {
        private IContainer components;
        private AudioSoundRecorder.AudioSoundRecorder _audioSoundRecorder;

        public AudioSoundRecorderUserControl()
        {
            InitializeComponent();
        }

        public AudioSoundRecorder.AudioSoundRecorder AudioSoundRecorder
        {
            get { return _audioSoundRecorder; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the recorder's encoder defaults to WAV output, then adds it as the control's only
        /// child.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioSoundRecorderUserControl));
            this._audioSoundRecorder = new AudioSoundRecorder.AudioSoundRecorder();
            this.SuspendLayout();
            // 
            // audioSoundRecorder1
            // 
            this._audioSoundRecorder.EncodeAacCustomString = null;
            this._audioSoundRecorder.EncodeAacMode = enumAacEncodeModes.VBR;
            this._audioSoundRecorder.EncodeAacQuality = 0F;
            this._audioSoundRecorder.EncodeAacWrapInMP4 = false;
            this._audioSoundRecorder.EncodeFormatForCdRipping = enumEncodingFormats.Wav;
            this._audioSoundRecorder.EncodeFormatForExporting = enumEncodingFormats.Wav;
            this._audioSoundRecorder.EncodeFormatForRecording = enumEncodingFormats.Wav;
            this._audioSoundRecorder.EncodeMp3ABR = 0;
            this._audioSoundRecorder.EncodeMp3CBR = 0;
            this._audioSoundRecorder.EncodeMp3CustomString = null;
            this._audioSoundRecorder.EncodeMp3Downmix = false;
            this._audioSoundRecorder.EncodeMp3Mode = enumMp3EncodeModes.VBR;
            this._audioSoundRecorder.EncodeMp3Presets = enumMp3EncodePresets.Standard;
            this._audioSoundRecorder.EncodeOggBitrate = -1;
            this._audioSoundRecorder.EncodeOggCustomString = "";
            this._audioSoundRecorder.EncodeOggDownmix = false;
            this._audioSoundRecorder.EncodeOggMode = enumOggEncodeModes.VBR;
            this._audioSoundRecorder.EncodeOggQuality = 3F;
            this._audioSoundRecorder.EncodeOggResampleFreq = -1;
            this._audioSoundRecorder.EncodeWmaCBR = -1;
            this._audioSoundRecorder.EncodeWmaMode = enumWmaEncodeModes.VBR;
            this._audioSoundRecorder.EncodeWmaVBRQuality = 100;
            this._audioSoundRecorder.Location = new System.Drawing.Point(0, 0);
            this._audioSoundRecorder.Name = "audioSoundRecorder1";
            this._audioSoundRecorder.SilenceThreshold = ((short)(0));
            this._audioSoundRecorder.Size = new System.Drawing.Size(10, 10);
            this._audioSoundRecorder.TabIndex = 0;
            // 
            // AudioSoundRecorderUserControl
            // 
            this.Controls.Add(this._audioSoundRecorder);
        }
    }
}
