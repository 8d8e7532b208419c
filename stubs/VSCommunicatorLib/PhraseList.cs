// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IPhraseList
    {
        string Name { get; set; }
        int Count { get; }
        void Remove(int index);
    }

    /// <summary>A named list of phrases, each with how often it was used.</summary>
    public class PhraseList : IPhraseList
    {
        private readonly List<KeyValuePair<string, int>> _phrases = new List<KeyValuePair<string, int>>();

        public string Name { get; set; }
        public int Count { get { return _phrases.Count; } }

        public string GetAt(int index) { return _phrases[index].Key; }
        public int GetFrequencyAt(int index) { return _phrases[index].Value; }

        public void SetAt(int index, string phrase, int frequency)
        {
            _phrases[index] = new KeyValuePair<string, int>(phrase, frequency);
        }

        public void Add(string phrase)
        {
            _phrases.Add(new KeyValuePair<string, int>(phrase, 0));
        }

        public void Remove(int index)
        {
            _phrases.RemoveAt(index);
        }
    }
}
