// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Collections.Generic;
using System.Linq;

namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's word prediction: its state and its word lists (dictionaries), as it was given them.
    /// It predicts, in list order, the words of the loaded word list that begin with the word being
    /// written in the active message window.
    /// </summary>
    public class WordPrediction
    {
        private readonly List<string> _wordLists = new List<string>();
        private readonly Dictionary<string, List<string>> _words = new Dictionary<string, List<string>>();
        private readonly MessageWindowCollection _messageWindows;

        public WordPrediction(MessageWindowCollection messageWindows)
        {
            _messageWindows = messageWindows;
        }

        public bool Active { get; set; }
        public bool ActiveAutoCorrect { get; set; }
        public string LoadedWordList { get; private set; }

        /// <summary>The names of the word lists.</summary>
        public List<string> WordLists { get { return _wordLists; } }

        public int WordListCount { get { return _wordLists.Count; } }

        /// <summary>Adds a word list with its words; the first list added is the loaded one.</summary>
        public void AddWordList(string name, IEnumerable<string> words)
        {
            if (!_wordLists.Contains(name)) _wordLists.Add(name);
            _words[name] = words.ToList();
            LoadedWordList = LoadedWordList ?? name;
        }

        /// <summary>The word being written: the letters before the caret, back to the last space or line break.</summary>
        private string WordAtCaret
        {
            get
            {
                MessageWindow window = _messageWindows.ActiveMessageWindow;
                string before = window.Text.Substring(0, window.CaretPosition);
                return before.Substring(before.LastIndexOfAny(new[] { ' ', '\t', '\r', '\n' }) + 1);
            }
        }

        /// <summary>The words predicted now, in order.</summary>
        public List<string> Predictions
        {
            get
            {
                List<string> words;
                string word = WordAtCaret;
                return LoadedWordList != null && _words.TryGetValue(LoadedWordList, out words)
                    ? words.Where(w => w.StartsWith(word, StringComparison.CurrentCultureIgnoreCase)).ToList()
                    : new List<string>();
            }
        }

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
            List<string> predictions = Predictions;
            return index >= 0 && index < predictions.Count ? predictions[index] : string.Empty;
        }

        /// <summary>The text to send for a prediction: a backspace for each letter of the word being written, the word and the space after it.</summary>
        public string GetTextToSend(int index)
        {
            string word = GetDisplayText(index);
            return word.Length > 0 ? string.Concat(Enumerable.Repeat("{BACKSPACE}", WordAtCaret.Length)) + word + " " : string.Empty;
        }

        /// <summary>The predictions follow the message window: nothing is held that could be cleared.</summary>
        public void Clear()
        {
        }
    }
}
