// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's word prediction: its state, its word lists (dictionaries) and the words it
    /// predicts, as it was given them.
    /// </summary>
    public class WordPrediction
    {
        private readonly List<string> _wordLists = new List<string>();
        private readonly List<string> _predictions = new List<string>();

        public bool Active { get; set; }
        public bool ActiveAutoCorrect { get; set; }
        public string LoadedWordList { get; private set; }

        /// <summary>The names of the word lists.</summary>
        public List<string> WordLists { get { return _wordLists; } }

        /// <summary>The words predicted now, in order.</summary>
        public List<string> Predictions { get { return _predictions; } }

        public int WordListCount { get { return _wordLists.Count; } }

        public string GetWordListName(int index)
        {
            return _wordLists[index];
        }

        public void LoadWordList(string name)
        {
            if (_wordLists.Contains(name)) LoadedWordList = name;
        }

        public string GetDisplayText(int index)
        {
            return index >= 0 && index < _predictions.Count ? _predictions[index] : string.Empty;
        }

        /// <summary>The text to send for a prediction: the word and the space after it.</summary>
        public string GetTextToSend(int index)
        {
            string word = GetDisplayText(index);
            return word.Length > 0 ? word + " " : string.Empty;
        }

        public void Clear()
        {
            _predictions.Clear();
        }
    }
}
