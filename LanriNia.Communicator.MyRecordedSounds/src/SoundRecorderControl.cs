/*
 * Hosts one player component and one recorder component, both set to WAV formats, and relays their
 * events through two delegate-backed events. Playback-done from either component calls the same
 * SoundDoneUpdate subscribers. The recorder's duration event passes its nDuration value on to
 * DurationUpdate subscribers. SoundRecorder subscribes to both in its constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.MyRecordedSounds {
    public class SoundRecorderControl : UserControl {
        public delegate void UpdateRecordingDuration(double _duration);

        public delegate void UpdateSoundDone();

        private UpdateRecordingDuration _durationUpdater;
        private UpdateSoundDone _soundDone;
        private IContainer components;
        private AudioDjStudio.AudioDjStudio _audioDjStudio;
        private AudioSoundRecorder.AudioSoundRecorder _audioSoundRecorder;

        public SoundRecorderControl() { this.InitializeComponent(); }

        public AudioDjStudio.AudioDjStudio audioDjStudio { get { return this._audioDjStudio; } }

        public AudioSoundRecorder.AudioSoundRecorder audioSoundRecorder { get { return this._audioSoundRecorder; } }

        /// <summary>
        /// These handlers invoke the delegate fields directly. The explicit event accessors below
        /// only add to or remove from those same fields.
        /// </summary>
        public void AudioSoundRecorderRecordingDuration(object sender, AudioSoundRecorder.RecordingDurationEventArgs e) { this._durationUpdater(e.nDuration); }

        public void AudioSoundRecorderSoundPlaybackDone(object sender, EventArgs e) { this._soundDone(); }

        public void AudioDjStudioSoundDone(object sender, EventArgs e) { this._soundDone(); }

        public event UpdateRecordingDuration DurationUpdate { add { _durationUpdater += value; } remove { _durationUpdater -= value; } }

        public event UpdateSoundDone SoundDoneUpdate { add { _soundDone += value; } remove { _soundDone -= value; } }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(SoundRecorderControl));
            this._audioDjStudio = new AudioDjStudio.AudioDjStudio();
            this._audioSoundRecorder = new AudioSoundRecorder.AudioSoundRecorder();
            this.SuspendLayout();
            // 
            // audioDjStudio2
            // 
            _audioDjStudio.Fader = (AudioDjStudio.FaderObject)manager.GetObject("audioDjStudio2.Fader");
            _audioDjStudio.LastError = AudioDjStudio.enumErrorCodes.SOUNDDJ_OK;
            _audioDjStudio.Location = new System.Drawing.Point(0, 0);
            _audioDjStudio.Name = "audioDjStudio2";
            _audioDjStudio.Size = new System.Drawing.Size(10, 10);
            _audioDjStudio.TabIndex = 0;
            _audioDjStudio.SoundDone += new AudioDjStudio.AudioDjStudio.PlayerEventHandler(this.AudioDjStudioSoundDone);
            // 
            // audioSoundRecorder1
            // 
            _audioSoundRecorder.EncodeAacCustomString = null;
            _audioSoundRecorder.EncodeAacMode = AudioSoundRecorder.enumAacEncodeModes.AAC_LC;
            _audioSoundRecorder.EncodeAacQuality = 0F;
            _audioSoundRecorder.EncodeAacWrapInMP4 = false;
            _audioSoundRecorder.EncodeFormatForCdRipping = AudioSoundRecorder.enumEncodingFormats.WAV;
            _audioSoundRecorder.EncodeFormatForExporting = AudioSoundRecorder.enumEncodingFormats.WAV;
            _audioSoundRecorder.EncodeFormatForRecording = AudioSoundRecorder.enumEncodingFormats.WAV;
            _audioSoundRecorder.EncodeMp3ABR = 0;
            _audioSoundRecorder.EncodeMp3CBR = 0;
            _audioSoundRecorder.EncodeMp3CustomString = null;
            _audioSoundRecorder.EncodeMp3Downmix = false;
            _audioSoundRecorder.EncodeMp3Mode = AudioSoundRecorder.enumMp3EncodeModes.CONSTANT_BITRATE;
            _audioSoundRecorder.EncodeMp3Presets = AudioSoundRecorder.enumMp3EncodePresets.NO_PRESETS;
            _audioSoundRecorder.EncodeOggBitrate = -1;
            _audioSoundRecorder.EncodeOggCustomString = "";
            _audioSoundRecorder.EncodeOggDownmix = false;
            _audioSoundRecorder.EncodeOggMode = AudioSoundRecorder.enumOggEncodeModes.VARIABLE_BITRATE_QUALITY;
            _audioSoundRecorder.EncodeOggQuality = 3F;
            _audioSoundRecorder.EncodeOggResampleFreq = -1;
            _audioSoundRecorder.EncodeWmaCBR = -1;
            _audioSoundRecorder.EncodeWmaMode = AudioSoundRecorder.enumWmaEncodeModes.VARIABLE_BITRATE;
            _audioSoundRecorder.EncodeWmaVBRQuality = 100;
            _audioSoundRecorder.Location = new System.Drawing.Point(0, 0);
            _audioSoundRecorder.Name = "audioSoundRecorder1";
            _audioSoundRecorder.SilenceThreshold = 0;
            _audioSoundRecorder.Size = new System.Drawing.Size(10, 10);
            _audioSoundRecorder.TabIndex = 0;
            _audioSoundRecorder.SoundPlaybackDone += new AudioSoundRecorder.AudioSoundRecorder.EventHandler(this.AudioSoundRecorderSoundPlaybackDone);
            _audioSoundRecorder.RecordingDuration += new AudioSoundRecorder.AudioSoundRecorder.RecordingDurationEventHandler(this.AudioSoundRecorderRecordingDuration);
            // 
            // SoundRecorderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._audioSoundRecorder);
            this.Controls.Add(this._audioDjStudio);
            this.Name = "SoundRecorderControl";
            this.Size = new System.Drawing.Size(74, 72);
            this.ResumeLayout(false);
        }
    }
}
