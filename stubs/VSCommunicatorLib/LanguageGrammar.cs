// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>
    /// A grammar database: its word classes (each with its inflection forms) and its words, each
    /// word (by id) written in some of the forms of its class.
    /// </summary>
    public class LanguageGrammar
    {
        private readonly List<WordClass> _wordClasses = new List<WordClass>();
        private readonly List<KeyValuePair<WordInfo, string>> _words = new List<KeyValuePair<WordInfo, string>>();

        public string ID { get; set; }
        public string Name { get; set; }
        public int WordClassCount { get { return _wordClasses.Count; } }

        public void AddWordClass(WordClass wordClass)
        {
            _wordClasses.Add(wordClass);
        }

        /// <summary>Adds a word in one of its forms.</summary>
        public void AddWordForm(string wordId, InflectionForm form, string text)
        {
            _words.Add(new KeyValuePair<WordInfo, string>(new WordInfo { WordId = wordId, InflectionForm = form }, text));
        }

        public WordClass GetWordClassAt(int index)
        {
            return _wordClasses[index];
        }

        public WordClass GetWordClassById(string id)
        {
            return _wordClasses.Find(c => c.ID == id);
        }

        /// <summary>The word and form that the text is, or null when the database does not have it.</summary>
        public WordInfo GetWordInfoOfWord(string text)
        {
            return Find(text, null);
        }

        public WordInfo GetWordInfoOfWordWithWordClass(string text, WordClass wordClass)
        {
            return Find(text, wordClass);
        }

        /// <summary>The word written in the form, or null when the database does not have it.</summary>
        public string GetInflectedForm(string wordId, InflectionForm form)
        {
            foreach (var word in _words)
            {
                if (word.Key.WordId == wordId && word.Key.InflectionForm == form) return word.Value;
            }
            return null;
        }

        private WordInfo Find(string text, WordClass wordClass)
        {
            foreach (var word in _words)
            {
                if (string.Equals(word.Value, text, System.StringComparison.CurrentCultureIgnoreCase)
                    && (wordClass == null || word.Key.InflectionForm.WordClass == wordClass))
                {
                    return word.Key;
                }
            }
            return null;
        }
    }
}
