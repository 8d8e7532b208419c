// Replacement for the speech kit (Chant.SpeechKit): the voices are espeak-ng's, and speech is written by espeak-ng as a WAV file where the engine would play it.
namespace Chant.SpeechKit
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Threading;
    using Chant.Shared;

    public delegate void HasEventHandler(object sender, HasEventArgs e);

    /// <summary>Properties and resources shared by the speech objects.</summary>
    public class NChantObject : IDisposable
    {
        protected readonly Dictionary<ChantStringProperty, string> StringProperties = new Dictionary<ChantStringProperty, string>();
        protected readonly Dictionary<ChantNumberProperty, int> NumberProperties = new Dictionary<ChantNumberProperty, int>();

        public virtual void SetStringProperty(ChantStringProperty property, string value)
        {
            StringProperties[property] = value;
        }

        public virtual string GetStringProperty(ChantStringProperty property)
        {
            string value;
            return StringProperties.TryGetValue(property, out value) ? value : string.Empty;
        }

        public virtual void SetNumberProperty(ChantNumberProperty property, int value)
        {
            NumberProperties[property] = value;
        }

        public virtual int GetResourceCount(ChantSpeechResource resource, int index, int flags = 0)
        {
            return resource == ChantSpeechResource.ChantSpeechResource_AudioOutDevice ? 1 : 0;
        }

        public virtual void Dispose()
        {
        }
    }

    public class NChantEngine
    {
        public string Engine { get; internal set; }

        public ChantEngineAPI API { get; internal set; }

        /// <summary>The espeak-ng voice (its language code) that speaks for this engine.</summary>
        internal string Voice { get; set; }
    }

    public class NChantTTSEngine : NChantEngine
    {
    }

    public class NChantTTSEvent
    {
        public ChantCallback ChantCallback { get; internal set; }

        public byte[] Buffer { get; internal set; }

        public int Bytes { get { return Buffer == null ? 0 : Buffer.Length; } }

        public string Function { get; internal set; }

        public string Text { get; internal set; }
    }

    public class NChantAudioOutDevice
    {
        public string ProductName { get; internal set; }
    }

    /// <summary>The audio device list: the one default device (the sound device is not rebuilt).</summary>
    public class NChantAudio : NChantObject
    {
        public const string DefaultDeviceName = "Default sound device";

        public NChantAudioOutDevice GetChantAudioOutDevice(int index)
        {
            return index == 0 ? new NChantAudioOutDevice { ProductName = DefaultDeviceName } : null;
        }
    }

    /// <summary>
    /// Text to speech over espeak-ng. StartPlayback runs espeak-ng on the text with the current
    /// engine's voice, speed and volume; the speech is written as a WAV file in
    /// <see cref="OutputDirectory"/> (with the text handed on beside it, same name, .txt) and counts
    /// as playing for its length. With PassAudioToEvent the PCM samples are handed to the
    /// TTSDone event instead. Events are queued as resources and announced through HasEvent from
    /// the thread that speaks.
    /// </summary>
    public class NChantTTS : NChantObject
    {
        private const int DefaultWordsPerMinute = 175;
        private static List<NChantTTSEngine> _engines;
        private static int _fileCounter;

        private readonly object _raiseLock = new object();
        private readonly List<NChantTTSEvent> _events = new List<NChantTTSEvent>();
        private readonly HashSet<ChantCallback> _callbacks = new HashSet<ChantCallback>();
        private readonly object _lock = new object();
        private Process _process;
        private ManualResetEvent _stopped = new ManualResetEvent(false);

        static NChantTTS()
        {
            OutputDirectory = Environment.GetEnvironmentVariable("CHANT_SPEECH_DIR");
            if (string.IsNullOrEmpty(OutputDirectory))
                OutputDirectory = Path.Combine(Path.GetTempPath(), "ChantSpeech");
        }

        public event HasEventHandler HasEvent;

        /// <summary>Folder the speech WAV files are written to (CHANT_SPEECH_DIR, else the temp folder).</summary>
        public static string OutputDirectory { get; set; }

        /// <summary>The WAV file of the last utterance that was spoken.</summary>
        public static string LastWaveFile { get; private set; }

        private static List<NChantTTSEngine> Engines
        {
            get
            {
                if (_engines == null)
                    _engines = ReadVoices();
                return _engines;
            }
        }

        public override int GetResourceCount(ChantSpeechResource resource, int index, int flags = 0)
        {
            if (resource == ChantSpeechResource.ChantSpeechResource_TTSEngine)
                return Engines.Count;
            if (resource == ChantSpeechResource.ChantSpeechResource_TTSEvent)
            {
                lock (_events)
                    return _events.Count;
            }
            return base.GetResourceCount(resource, index, flags);
        }

        public void RemoveResource(ChantSpeechResource resource, int index)
        {
            if (resource != ChantSpeechResource.ChantSpeechResource_TTSEvent)
                return;
            lock (_events)
            {
                if (index >= 0 && index < _events.Count)
                    _events.RemoveAt(index);
            }
        }

        public NChantTTSEngine GetChantTTSEngine(int index)
        {
            return index >= 0 && index < Engines.Count ? Engines[index] : null;
        }

        public NChantTTSEvent GetChantTTSEvent(int index)
        {
            lock (_events)
                return index >= 0 && index < _events.Count ? _events[index] : null;
        }

        /// <summary>espeak-ng can change its speed, so both ways of asking for it are supported.</summary>
        public bool IsSupported(ChantEnumeration enumeration, int value)
        {
            return enumeration == ChantEnumeration.ChantEnumeration_SpeechSpeed ||
                   (enumeration == ChantEnumeration.properties && value == (int)ChantSpeechProperty.ChantSpeechPrototypeSamplingRate);
        }

        public void RegisterCallback(ChantCallback callback)
        {
            _callbacks.Add(callback);
        }

        public int StartPlayback(string text, int flags, ChantPlaybackObject playbackObject, ChantAudioFormat inputFormat,
                                 string fileName, ChantPlaybackResult result, ChantAudioFormat audioFormat, ChantPlaybackStyle style)
        {
            StopPlayback();
            var stopped = new ManualResetEvent(false);
            _stopped = stopped;
            var voice = CurrentVoice();
            var arguments = string.Format("{0}-s {1} -a {2} -w \"{3}\" --stdin",
                voice == null ? string.Empty : "-v " + voice + " ", WordsPerMinute(), Amplitude(), "{0}");
            ThreadStart speak = () => Speak(text, arguments, result, audioFormat, stopped);
            if (style == ChantPlaybackStyle.Synchronous)
                speak();
            else
                new Thread(speak) { IsBackground = true, Name = "espeak-ng" }.Start();
            return 0;
        }

        public void StopPlayback()
        {
            lock (_lock)
            {
                if (_stopped.WaitOne(0))
                    return;
                _stopped.Set();
                try
                {
                    if (_process != null && !_process.HasExited)
                        _process.Kill();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public override void Dispose()
        {
            StopPlayback();
        }

        private void Speak(string text, string arguments, ChantPlaybackResult result, ChantAudioFormat audioFormat, ManualResetEvent stopped)
        {
            Directory.CreateDirectory(OutputDirectory);
            var name = Path.Combine(OutputDirectory, string.Format("speech-{0:yyyyMMdd-HHmmss}-{1}", DateTime.Now, Interlocked.Increment(ref _fileCounter)));
            var wave = name + ".wav";
            File.WriteAllText(name + ".txt", text, new UTF8Encoding(false));

            string error;
            if (!RunEspeak(string.Format(arguments, wave), text, stopped, out error))
            {
                if (!stopped.WaitOne(0))
                    Raise(new NChantTTSEvent { ChantCallback = ChantCallback.ChantCallback_OnError, Function = "espeak-ng", Text = error });
                return;
            }

            byte[] pcm = new byte[0];
            int bytesPerSecond = 0;
            // espeak-ng writes no file for a text with nothing to say: that speech is silent and ends at once.
            if (File.Exists(wave))
            {
                LastWaveFile = wave;
                ReadWave(wave, out pcm, out bytesPerSecond);
            }
            Raise(new NChantTTSEvent { ChantCallback = ChantCallback.ChantCallback_OnAudioStart });
            if (result == ChantPlaybackResult.PassAudioToEvent)
            {
                int rate = (int)audioFormat > 0 ? (int)audioFormat : bytesPerSecond / 2;
                Raise(new NChantTTSEvent { ChantCallback = ChantCallback.ChantCallback_OnTTSDone, Buffer = Resample(pcm, bytesPerSecond / 2, rate) });
            }
            else if (bytesPerSecond > 0)
            {
                // The speech counts as playing for its length unless it is stopped first.
                stopped.WaitOne(TimeSpan.FromSeconds((double)pcm.Length / bytesPerSecond));
            }
            stopped.Set();
            Raise(new NChantTTSEvent { ChantCallback = ChantCallback.ChantCallback_OnAudioStop });
        }

        private bool RunEspeak(string arguments, string text, ManualResetEvent stopped, out string error)
        {
            error = string.Empty;
            var info = new ProcessStartInfo("espeak-ng", arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            Process process;
            lock (_lock)
            {
                if (stopped.WaitOne(0))
                    return false;
                try
                {
                    process = Process.Start(info);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return false;
                }
                _process = process;
            }
            var input = new StreamWriter(process.StandardInput.BaseStream, new UTF8Encoding(false));
            input.Write(text);
            input.Close();
            error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            return process.ExitCode == 0 && !stopped.WaitOne(0);
        }

        private void Raise(NChantTTSEvent chantEvent)
        {
            if (!_callbacks.Contains(chantEvent.ChantCallback))
                return;
            // One event at a time, so a handler reading the queued events is never run twice at once.
            lock (_raiseLock)
            {
                lock (_events)
                    _events.Add(chantEvent);
                var handler = HasEvent;
                if (handler != null)
                    handler(this, new HasEventArgs());
            }
        }

        private string CurrentVoice()
        {
            var engine = GetStringProperty(ChantStringProperty.CurrentEngine);
            foreach (var candidate in Engines)
            {
                if (candidate.Engine == engine)
                    return candidate.Voice;
            }
            return null;
        }

        /// <summary>
        /// The Acapela speed is a percentage (100 is normal); the other speed runs from -10 to 10,
        /// 15 words a minute a step around espeak-ng's normal 175.
        /// </summary>
        private int WordsPerMinute()
        {
            int value;
            if (NumberProperties.TryGetValue(ChantNumberProperty.ChantNumberProperty_BabTTS_SpeechSpeed, out value))
                return Math.Max(80, DefaultWordsPerMinute * value / 100);
            if (NumberProperties.TryGetValue(ChantNumberProperty.ChantNumberProperty_MSAmer_Attr_Speed, out value))
                return Math.Max(80, DefaultWordsPerMinute + 15 * value);
            return DefaultWordsPerMinute;
        }

        /// <summary>Volume level as espeak-ng's amplitude (0 to 200, 100 normal); a negative level is the default.</summary>
        private int Amplitude()
        {
            int value;
            if (!NumberProperties.TryGetValue(ChantNumberProperty.ChantNumberProperty_Attr_VolumeLevel, out value) || value < 0)
                return 100;
            return Math.Min(200, value);
        }

        /// <summary>Reads the 16-bit samples and the byte rate of a WAV file espeak-ng wrote.</summary>
        private static void ReadWave(string path, out byte[] pcm, out int bytesPerSecond)
        {
            pcm = new byte[0];
            bytesPerSecond = 0;
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                reader.ReadBytes(12);
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    var id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    var size = reader.ReadInt32();
                    if (id == "fmt ")
                    {
                        var format = reader.ReadBytes(size);
                        bytesPerSecond = BitConverter.ToInt32(format, 8);
                    }
                    else if (id == "data")
                    {
                        // espeak-ng writing to a file leaves the size open (0x7fffffff); the data runs to the end.
                        var left = (int)(reader.BaseStream.Length - reader.BaseStream.Position);
                        pcm = reader.ReadBytes(size < 0 || size > left ? left : size);
                        return;
                    }
                    else
                        reader.ReadBytes(size);
                }
            }
        }

        private static byte[] Resample(byte[] pcm, int fromRate, int toRate)
        {
            if (fromRate <= 0 || fromRate == toRate)
                return pcm;
            var samples = pcm.Length / 2;
            var count = (int)((long)samples * toRate / fromRate);
            var result = new byte[count * 2];
            for (var i = 0; i < count; i++)
            {
                var source = (int)((long)i * fromRate / toRate);
                result[2 * i] = pcm[2 * source];
                result[2 * i + 1] = pcm[2 * source + 1];
            }
            return result;
        }

        /// <summary>One engine per espeak-ng voice: its name, spoken by its language code.</summary>
        private static List<NChantTTSEngine> ReadVoices()
        {
            var engines = new List<NChantTTSEngine>();
            try
            {
                var info = new ProcessStartInfo("espeak-ng", "--voices") { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
                using (var process = Process.Start(info))
                {
                    var lines = process.StandardOutput.ReadToEnd().Split('\n');
                    process.WaitForExit();
                    for (var i = 1; i < lines.Length; i++)
                    {
                        var columns = lines[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (columns.Length >= 4)
                            engines.Add(new NChantTTSEngine { Engine = columns[3], Voice = columns[1], API = ChantEngineAPI.SAPI5x_or_Other });
                    }
                }
            }
            catch (Exception)
            {
                // Without espeak-ng there are no voices.
            }
            return engines;
        }
    }
}
