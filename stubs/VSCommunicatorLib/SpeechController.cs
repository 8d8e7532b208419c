// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The host's speech and sound output. Nothing is spoken or played here; the voices are the ones the host was given.</summary>
    public class SpeechController
    {
        private readonly List<string> _sapiEngineNames = new List<string>();

        /// <summary>The names of the installed voices, in the host's order.</summary>
        public List<string> SapiEngineNames { get { return _sapiEngineNames; } }

        public int SapiSelectedIndex { get; set; }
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
        }

        /// <summary>Takes a sound file into the page set and gives the name it has there (its file name).</summary>
        public string EmbedSoundFile(string path)
        {
            return System.IO.Path.GetFileName(path);
        }

        public void SpeakSentence(string sentence, bool wait) { }
        public void PlaySentence(string sentence, bool reverse, bool wait) { }
        public void PlaySoundFile(string path, bool reverse, bool wait) { }
        public void StopPlayback() { }
        public void SetIsOnThePhone(bool onThePhone) { }
    }
}
