using System;
using System.IO;
using System.Linq;
using System.Threading;
using Chant.SpeechKit;
using LanriNia.Communicator.Audio;
using Xunit;

namespace Tests.Audio
{
    /// <summary>
    /// The jobs through the COM class as the host calls it. The audio state is one per process,
    /// so the tests run one after another.
    /// </summary>
    public partial class AudioHandlerTests : IDisposable
    {
        private const int Communicative = (int)SoundType.CommunicativeSound;
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SoundLibrary-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string Wave(string name, double seconds)
        {
            const int rate = 8000;
            var path = Path.Combine(_folder, name + ".wav");
            var data = new byte[(int)(rate * seconds)];
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write("RIFF".ToCharArray());
                writer.Write(36 + data.Length);
                writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(rate);
                writer.Write(rate);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write("data".ToCharArray());
                writer.Write(data.Length);
                writer.Write(data);
            }
            return path;
        }

        private static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        [Fact]
        public void SpeaksTheMappedTextWithTheActiveVoice()
        {
            var audio = new AudioHandler();
            audio.SAPI_SetEnabled(true);
            audio.SAPI_SetVoiceName("English_(America)");
            audio.SAPI_UpdateToUserSettings();

            var voices = Enumerable.Range(0, audio.TTS_GetVoiceCount()).Select(audio.TTS_GetRealVoiceName).ToList();
            Assert.Contains("English_(America)", voices);
            Assert.Equal("English_(America)", audio.TTS_GetRealVoiceName(audio.TTS_GetActiveVoiceIndex()));

            var before = NChantTTS.LastWaveFile;
            audio.ClearPronunciationMap();
            audio.AddToPronunciationMap("Dr", "doctor");
            audio.TTS_Speak("Dr Smith, Drive on", true, Communicative);

            Assert.True(WaitFor(() => NChantTTS.LastWaveFile != before));
            var wave = NChantTTS.LastWaveFile;
            Assert.Equal("doctor Smith, Drive on", File.ReadAllText(Path.ChangeExtension(wave, ".txt")));
            // 22050 Hz, 16 bit: about a second of speech at least.
            Assert.True(new FileInfo(wave).Length > 40000);
        }

        [Fact]
        public void PlaysFilesAndSoundSentencesAndFindsLibrarySounds()
        {
            var audio = new AudioHandler();
            var hello = Wave("Hello", 0.3);
            var morning = Wave("Good  morning", 1.0);

            Assert.True(audio.PlayFromFile(morning, false, false, Communicative));
            Assert.True(audio.IsPlaying(Communicative));
            audio.StopPlayback(Communicative);
            Assert.False(audio.IsPlaying(Communicative));

            // An empty sentence marks the next one as a sound file; the second starts when the first ends.
            audio.ClearSoundSentences();
            foreach (var sentence in new[] { "", hello, "", morning })
                audio.AddSoundSentence(sentence);
            audio.PlaySoundSentences(false, false, Communicative);
            Thread.Sleep(700);
            Assert.True(audio.IsPlaying(Communicative));
            Assert.True(WaitFor(() => !audio.IsPlaying(Communicative), 3));

            audio.AddSoundLibrary("library", _folder);
            Assert.Equal(morning, audio.GetSoundPath("library", "good morning"));
            Assert.Equal("", audio.GetSoundPath("other", "good morning"));
        }

        [Fact]
        public void PronouncesTextOnlyWhenEveryPartIsInALibrary()
        {
            var audio = new AudioHandler();
            Wave("Hello", 0.1);
            Wave("good morning", 0.1);
            audio.AddSoundLibrary("pieces", _folder);

            // Whole text, then sentences, then words; trailing separators are dropped.
            Assert.True(audio.CanPronounceText("Good morning. Hello!"));
            Assert.False(audio.CanPronounceText("Hello Bob"));
        }

        [Fact]
        public void FindsLibrarySoundsWhoseExtensionIsUpperCase()
        {
            var audio = new AudioHandler();
            var lantern = Path.Combine(_folder, "Lantern.WAV");
            File.Move(Wave("Lantern", 0.1), lantern);
            audio.AddSoundLibrary("upper", _folder);

            Assert.Equal(lantern, audio.GetSoundPath("upper", "lantern"));
        }

        [Fact]
        public void PlaysEveryQueuedSentenceFromRecordingsWithoutRevertingToSpeech()
        {
            var audio = new AudioHandler();
            Wave("Sunrise", 0.6);
            Wave("Harbour", 0.6);
            audio.AddSoundLibrary("queued", _folder);

            audio.ClearSoundSentences();
            audio.AddSoundSentence("sunrise");
            audio.AddSoundSentence("harbour");
            audio.PlaySoundSentences(false, false, Communicative);
            // The second sentence starts when the first ends, so the two play for 1.2 seconds.
            Thread.Sleep(900);
            Assert.True(audio.IsPlaying(Communicative));
            Assert.True(WaitFor(() => !audio.IsPlaying(Communicative), 3));
        }
    }
}
