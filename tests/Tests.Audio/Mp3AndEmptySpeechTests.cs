using System.IO;
using System.Linq;
using Chant.SpeechKit;
using LanriNia.Communicator.Audio;
using Xunit;

namespace Tests.Audio
{
    public partial class AudioHandlerTests
    {
        // An MP3 of a sound library is found by its name and plays for its length (1 s).
        [Fact]
        public void FindsAndPlaysAnMp3OfASoundLibrary()
        {
            var rain = Path.Combine(_folder, "Rain.mp3");
            // 39 silent MPEG-1 layer III frames of 104 bytes at 32 kbit/s.
            var frame = new byte[104];
            frame[0] = 0xFF;
            frame[1] = 0xFB;
            frame[2] = 0x10;
            File.WriteAllBytes(rain, Enumerable.Repeat(frame, 39).SelectMany(f => f).ToArray());
            var audio = new AudioHandler();

            audio.AddSoundLibrary("weather", _folder);
            Assert.Equal(rain, audio.GetSoundPath("weather", "rain"));
            Assert.True(audio.PlayFromFile(rain, false, false, Communicative));
            Assert.True(audio.IsPlaying(Communicative));
            Assert.True(WaitFor(() => !audio.IsPlaying(Communicative), 3));
        }

        // An empty text is no speech (espeak-ng writes no file for it) and ends at once.
        [Fact]
        public void AnEmptyTextIsSilentAndEndsAtOnce()
        {
            // A folder of its own: speech file names are counted per process.
            NChantTTS.OutputDirectory = Path.Combine(_folder, "speech");
            var audio = new AudioHandler();
            audio.SAPI_SetEnabled(true);
            audio.SAPI_SetVoiceName("English_(America)");
            audio.SAPI_UpdateToUserSettings();
            var before = NChantTTS.LastWaveFile;

            audio.TTS_Speak("", true, Communicative);
            Assert.True(WaitFor(() => !audio.IsPlaying(Communicative), 10));
            Assert.Equal(before, NChantTTS.LastWaveFile);
        }
    }
}
