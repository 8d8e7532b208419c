// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The user's contacts, in order. Saving them to the user's files is the host's work; here they stay in memory.</summary>
    public class ContactCollection
    {
        private readonly List<IContact> _items = new List<IContact>();

        public int Count { get { return _items.Count; } }

        public IContact GetAt(int index)
        {
            return _items[index];
        }

        /// <summary>Adds a blank contact at the end and returns its index.</summary>
        public int Add()
        {
            _items.Add(new ContactClass());
            return _items.Count - 1;
        }

        public void InsertNewContactAt(int index)
        {
            _items.Insert(index, new ContactClass());
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        public void Swap(int first, int second)
        {
            var item = _items[first];
            _items[first] = _items[second];
            _items[second] = item;
        }

        public void Save()
        {
        }
    }
}
