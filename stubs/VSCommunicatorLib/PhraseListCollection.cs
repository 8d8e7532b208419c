// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IPhraseListCollection
    {
        int Count { get; }
        PhraseList GetAt(int index);
        void Remove(int index);
        void Configure();
    }

    /// <summary>The user's phrase lists, in order.</summary>
    public class PhraseListCollection : IPhraseListCollection
    {
        private readonly List<PhraseList> _items = new List<PhraseList>();

        /// <summary>The name of the list used when none is chosen.</summary>
        public string DefaultPhraseList { get; set; }

        public int Count { get { return _items.Count; } }

        public PhraseList GetAt(int index) { return _items[index]; }

        public int GetIndexOf(string name)
        {
            return _items.FindIndex(l => l.Name == name);
        }

        public void Add(string name)
        {
            _items.Add(new PhraseList { Name = name });
        }

        public void Remove(int index)
        {
            _items.RemoveAt(index);
        }

        public void Swap(int first, int second)
        {
            var item = _items[first];
            _items[first] = _items[second];
            _items[second] = item;
        }

        /// <summary>The host's phrase list settings window; not shown here.</summary>
        public void Configure()
        {
        }
    }
}
