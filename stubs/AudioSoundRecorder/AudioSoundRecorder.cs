// Stand-in for the sound recorder control (AudioSoundRecorder): there is no sound device, so a recording is silence of the recorded length, saved as a WAV file.
namespace AudioSoundRecorder
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public enum enumErrorCodes
    {
        SOUNDREC_OK = 0,
        ERR_NOERROR = 0,
        SOUNDREC_NOTHING_RECORDED = -1,
        SOUNDREC_NOT_RECORDING = -2
    }

    public enum enumEncodingFormats { Wav = 0, WAV = 0 }

    public enum enumResampleModes { None = 0, CustomFrequency = 1 }

    public enum enumRecordingModes { Normal, Voice }

    /// <summary>The WAV encode modes; the recorder's list of them is given by their descriptions.</summary>
    public enum enumWavEncodeModes
    {
        WaveUncompressedNormal8Bit = 0,
        WavePCM16Bit = 1,
        Pcm16bit = 1,
        WavePCM24Bit = 2,
        WavePCM32Bit = 3
    }

    public enum enumAacEncodeModes { VBR, AAC_LC }

    public enum enumMp3EncodeModes { VBR, CONSTANT_BITRATE }

    public enum enumMp3EncodePresets { Standard, NO_PRESETS }

    public enum enumOggEncodeModes { VBR, VARIABLE_BITRATE_QUALITY }

    public enum enumWmaEncodeModes { VBR, VARIABLE_BITRATE }

    public delegate void DSPCallbackFunction(IntPtr bufferSamples, int bufferSamplesLength, int nUserData);

    public class RecordingDurationEventArgs : EventArgs
    {
        /// <summary>Recorded time in milliseconds.</summary>
        public double nDuration;
    }

    public class WavEncoder
    {
        private static readonly string[] Descriptions = { "Uncompressed 8 bit", "PCM 16 bit", "PCM 24 bit", "PCM 32 bit" };

        public enumWavEncodeModes EncodeMode { get; set; }

        public short GetEncodeModesCount()
        {
            return (short)Descriptions.Length;
        }

        public string GetEncodeModeDesc(short index)
        {
            return index >= 0 && index < Descriptions.Length ? Descriptions[index] : string.Empty;
        }

        internal short BitsPerSample
        {
            get { return (short)(EncodeMode == enumWavEncodeModes.WaveUncompressedNormal8Bit ? 8 : 8 * ((int)EncodeMode + 1)); }
        }
    }

    public class EncodeFormatsMan
    {
        public EncodeFormatsMan()
        {
            WAV = new WavEncoder { EncodeMode = enumWavEncodeModes.WavePCM16Bit };
            ResampleCustomFrequency = 44100;
            ResampleCustomChannels = 2;
        }

        public enumEncodingFormats ForRecording { get; set; }

        public enumResampleModes ResampleMode { get; set; }

        public int ResampleCustomFrequency { get; set; }

        public short ResampleCustomChannels { get; set; }

        public WavEncoder WAV { get; private set; }
    }

    /// <summary>Custom sound processors: each enabled one is handed the recorded samples.</summary>
    public class CustomDSPMan
    {
        internal readonly Dictionary<int, DSPCallbackFunction> Functions = new Dictionary<int, DSPCallbackFunction>();
        internal readonly HashSet<int> Enabled = new HashSet<int>();

        public int InternalLoad()
        {
            lock (Functions)
            {
                var id = Functions.Count + 1;
                Functions[id] = null;
                return id;
            }
        }

        public enumErrorCodes InternalSetFunction(int id, DSPCallbackFunction function)
        {
            lock (Functions)
                Functions[id] = function;
            return enumErrorCodes.SOUNDREC_OK;
        }

        public enumErrorCodes Enable(int id, bool enable, int a, int b)
        {
            lock (Functions)
            {
                if (enable)
                    Enabled.Add(id);
                else
                    Enabled.Remove(id);
            }
            return enumErrorCodes.SOUNDREC_OK;
        }
    }

    /// <summary>The recording held in memory: its length, its playback, and saving it as a WAV file.</summary>
    public class RecordedSoundMan
    {
        private readonly AudioSoundRecorder _owner;
        private System.Threading.Timer _playback;
        private DateTime _playStarted;

        internal RecordedSoundMan(AudioSoundRecorder owner)
        {
            _owner = owner;
        }

        internal TimeSpan Length { get; set; }

        internal bool IsPlaying { get; private set; }

        /// <summary>Length in milliseconds.</summary>
        public int GetDuration()
        {
            return (int)Length.TotalMilliseconds;
        }

        /// <summary>Position of the playback in milliseconds.</summary>
        public int GetPlaybackPosition()
        {
            return IsPlaying ? (int)Math.Min(Length.TotalMilliseconds, (DateTime.Now - _playStarted).TotalMilliseconds) : 0;
        }

        public string GetFormattedDuration(bool withHours, bool withMilliseconds)
        {
            var text = withHours ? string.Format("{0:00}:{1:00}:{2:00}", (int)Length.TotalHours, Length.Minutes, Length.Seconds)
                                 : string.Format("{0:00}:{1:00}", (int)Length.TotalMinutes, Length.Seconds);
            return withMilliseconds ? text + string.Format(".{0:000}", Length.Milliseconds) : text;
        }

        public enumErrorCodes Play()
        {
            if (Length <= TimeSpan.Zero)
                return enumErrorCodes.SOUNDREC_NOTHING_RECORDED;
            Stop();
            IsPlaying = true;
            _playStarted = DateTime.Now;
            _playback = new System.Threading.Timer(state =>
            {
                if (!IsPlaying)
                    return;
                IsPlaying = false;
                _owner.RaisePlaybackDone();
            }, null, Length, TimeSpan.FromMilliseconds(-1));
            return enumErrorCodes.SOUNDREC_OK;
        }

        public enumErrorCodes Stop()
        {
            IsPlaying = false;
            if (_playback != null)
                _playback.Dispose();
            _playback = null;
            return enumErrorCodes.SOUNDREC_OK;
        }

        public enumErrorCodes FreeMemory()
        {
            Stop();
            Length = TimeSpan.Zero;
            return enumErrorCodes.SOUNDREC_OK;
        }

        /// <summary>Writes the recording as a PCM WAV file in the encode format: silence of its length.</summary>
        public enumErrorCodes SaveToDisk(string path)
        {
            if (Length <= TimeSpan.Zero)
                return enumErrorCodes.SOUNDREC_NOTHING_RECORDED;
            var formats = _owner.EncodeFormats;
            int rate = formats.ResampleCustomFrequency;
            short channels = formats.ResampleCustomChannels;
            short bits = formats.WAV.BitsPerSample;
            int blockAlign = channels * bits / 8;
            int dataSize = (int)(Length.TotalSeconds * rate) * blockAlign;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new[] { 'R', 'I', 'F', 'F' });
                writer.Write(36 + dataSize);
                writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                writer.Write(16);
                writer.Write((short)1);
                writer.Write(channels);
                writer.Write(rate);
                writer.Write(rate * blockAlign);
                writer.Write((short)blockAlign);
                writer.Write(bits);
                writer.Write(new[] { 'd', 'a', 't', 'a' });
                writer.Write(dataSize);
                // Unsigned 8-bit silence is 128, signed silence is 0.
                var silence = new byte[dataSize];
                if (bits == 8)
                    for (var i = 0; i < silence.Length; i++)
                        silence[i] = 128;
                writer.Write(silence);
            }
            return enumErrorCodes.SOUNDREC_OK;
        }
    }

    /// <summary>
    /// The recorder control. Recording runs from a start until RecorderStop; while it runs the
    /// recorded time is reported every 100 ms (RecordingDuration) and silent samples are handed
    /// to the enabled custom processors. Events are raised on the creating thread when it
    /// runs a message loop, else on the timer's thread.
    /// </summary>
    public class AudioSoundRecorder : Control
    {
        private const int TickMilliseconds = 100;
        private readonly Control _marshal = CreateMarshal();
        private System.Threading.Timer _ticker;
        private DateTime _started;

        public delegate void EventHandler(object sender, System.EventArgs e);
        public delegate void RecordingDurationEventHandler(object sender, RecordingDurationEventArgs e);

        public AudioSoundRecorder()
        {
            EncodeFormats = new EncodeFormatsMan();
            CustomDSP = new CustomDSPMan();
            RecordedSound = new RecordedSoundMan(this);
        }

        public event EventHandler SoundPlaybackDone;
        public event RecordingDurationEventHandler RecordingDuration;

        public EncodeFormatsMan EncodeFormats { get; private set; }
        public CustomDSPMan CustomDSP { get; private set; }
        public RecordedSoundMan RecordedSound { get; private set; }

        public string EncodeAacCustomString { get; set; }
        public enumAacEncodeModes EncodeAacMode { get; set; }
        public float EncodeAacQuality { get; set; }
        public bool EncodeAacWrapInMP4 { get; set; }
        public enumEncodingFormats EncodeFormatForCdRipping { get; set; }
        public enumEncodingFormats EncodeFormatForExporting { get; set; }
        public enumEncodingFormats EncodeFormatForRecording { get; set; }
        public int EncodeMp3ABR { get; set; }
        public int EncodeMp3CBR { get; set; }
        public string EncodeMp3CustomString { get; set; }
        public bool EncodeMp3Downmix { get; set; }
        public enumMp3EncodeModes EncodeMp3Mode { get; set; }
        public enumMp3EncodePresets EncodeMp3Presets { get; set; }
        public int EncodeOggBitrate { get; set; }
        public string EncodeOggCustomString { get; set; }
        public bool EncodeOggDownmix { get; set; }
        public enumOggEncodeModes EncodeOggMode { get; set; }
        public float EncodeOggQuality { get; set; }
        public int EncodeOggResampleFreq { get; set; }
        public int EncodeWmaCBR { get; set; }
        public enumWmaEncodeModes EncodeWmaMode { get; set; }
        public int EncodeWmaVBRQuality { get; set; }
        public short SilenceThreshold { get; set; }

        public bool IsRecording { get { return _ticker != null; } }

        public enumErrorCodes InitRecorder(int device = 0, int mixer = -1)
        {
            return enumErrorCodes.SOUNDREC_OK;
        }

        public enumErrorCodes SetRecordingMode(enumRecordingModes mode)
        {
            return enumErrorCodes.SOUNDREC_OK;
        }

        public enumErrorCodes StartFromInputDevice(string fileName)
        {
            return Start();
        }

        public enumErrorCodes StartFromDirectSoundDevice(int device, int mixer, string fileName)
        {
            return Start();
        }

        public enumErrorCodes RecorderStop()
        {
            if (_ticker == null)
                return enumErrorCodes.SOUNDREC_NOT_RECORDING;
            _ticker.Dispose();
            _ticker = null;
            RecordedSound.Length = DateTime.Now - _started;
            return enumErrorCodes.SOUNDREC_OK;
        }

        internal void RaisePlaybackDone()
        {
            Post(() =>
            {
                var handler = SoundPlaybackDone;
                if (handler != null)
                    handler(this, System.EventArgs.Empty);
            });
        }

        /// <summary>A control made on the creating thread when that thread runs a message loop.</summary>
        private static Control CreateMarshal()
        {
            if (!Application.MessageLoop)
                return null;
            var control = new Control();
            control.CreateControl();
            return control.Handle != IntPtr.Zero ? control : null;
        }

        private enumErrorCodes Start()
        {
            if (_ticker != null)
                RecorderStop();
            RecordedSound.FreeMemory();
            _started = DateTime.Now;
            _ticker = new System.Threading.Timer(state => Tick(), null, TickMilliseconds, TickMilliseconds);
            return enumErrorCodes.SOUNDREC_OK;
        }

        private void Tick()
        {
            if (_ticker == null)
                return;
            var elapsed = (DateTime.Now - _started).TotalMilliseconds;
            HandToProcessors(TickMilliseconds);
            Post(() =>
            {
                var handler = RecordingDuration;
                if (handler != null && _ticker != null)
                    handler(this, new RecordingDurationEventArgs { nDuration = elapsed });
            });
        }

        /// <summary>Hands a tick's worth of silent samples (in the encode format) to each enabled processor.</summary>
        private void HandToProcessors(int milliseconds)
        {
            List<DSPCallbackFunction> functions = new List<DSPCallbackFunction>();
            lock (CustomDSP.Functions)
            {
                foreach (var id in CustomDSP.Enabled)
                    if (CustomDSP.Functions[id] != null)
                        functions.Add(CustomDSP.Functions[id]);
            }
            if (functions.Count == 0)
                return;
            var length = EncodeFormats.ResampleCustomFrequency * milliseconds / 1000 * EncodeFormats.ResampleCustomChannels * EncodeFormats.WAV.BitsPerSample / 8;
            var samples = new byte[length];
            var handle = GCHandle.Alloc(samples, GCHandleType.Pinned);
            try
            {
                foreach (var function in functions)
                    function(handle.AddrOfPinnedObject(), length, 0);
            }
            finally
            {
                handle.Free();
            }
        }

        private void Post(Action action)
        {
            if (_marshal != null)
                _marshal.BeginInvoke(action);
            else
                action();
        }
    }
}
