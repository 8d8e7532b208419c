// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's audio component, to which the host hands what it is asked to speak, play and stop,
    /// and the voice to speak with (the host example hands them to 060's AudioHandler).
    /// </summary>
    public interface ISpeechOutput
    {
        void SpeakSentence(string sentence, bool wait);
        void PlaySentence(string sentence, bool sapiAsReserve, bool wait);
        void PlaySoundFile(string path, bool loop, bool wait);
        void StopPlayback();
        void SetVoice(string name);
    }

    /// <summary>
    /// The host's speech and sound output: what it is asked to say and play goes to the host's audio
    /// component (Output), as the host sets it; without one nothing is spoken. The voices are the
    /// ones the host was given.
    /// </summary>
    public class SpeechController
    {
        private readonly List<string> _sapiEngineNames = new List<string>();

        /// <summary>The names of the installed voices, in the host's order.</summary>
        public List<string> SapiEngineNames { get { return _sapiEngineNames; } }

        public int SapiSelectedIndex { get; set; }

        /// <summary>The host's audio component; set by the host.</summary>
        public ISpeechOutput Output { get; set; }

        public string TtsEngineName { get; private set; }
        public int TtsEngineVersion { get; private set; }

        public string GetSapiEnginName(int index)
        {
            return index >= 0 && index < _sapiEngineNames.Count ? _sapiEngineNames[index] : string.Empty;
        }

        public void SetTtsEngine(string name, int version)
        {
            TtsEngineName = name;
            TtsEngineVersion = version;
            if (Output != null) Output.SetVoice(name);
        }

        /// <summary>Takes a sound file into the page set and gives the name it has there (its file name).</summary>
        public string EmbedSoundFile(string path)
        {
            return System.IO.Path.GetFileName(path);
        }

        public void SpeakSentence(string sentence, bool wait)
        {
            if (Output != null) Output.SpeakSentence(sentence, wait);
        }

        public void PlaySentence(string sentence, bool sapiAsReserve, bool wait)
        {
            if (Output != null) Output.PlaySentence(sentence, sapiAsReserve, wait);
        }

        public void PlaySoundFile(string path, bool loop, bool wait)
        {
            if (Output != null) Output.PlaySoundFile(path, loop, wait);
        }

        public void StopPlayback()
        {
            if (Output != null) Output.StopPlayback();
        }

        public void SetIsOnThePhone(bool onThePhone) { }
    }
}
