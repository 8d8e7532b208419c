// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Collections.Generic;
using System.IO;

namespace VSCommunicatorLib
{
    /// <summary>A list of page set files (paths) that the user has selected.</summary>
    public class SelectedDisplaysCollection : ISelectedDisplaysCollection
    {
        private readonly List<string> _items = new List<string>();

        public int Count { get { return _items.Count; } }

        public string GetAt(int index)
        {
            return _items[index];
        }

        public void SetAt(string path, int index)
        {
            _items[index] = path;
        }

        public void InsertAt(string path, int index)
        {
            _items.Insert(index, path);
        }

        public void Remove(int index)
        {
            _items.RemoveAt(index);
        }

        public void RemoveAll()
        {
            _items.Clear();
        }

        public void Add(string path)
        {
            _items.Add(path);
        }

        public int GetIndex(string path)
        {
            return _items.FindIndex(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsAdded(string path)
        {
            return GetIndex(path) >= 0;
        }

        /// <summary>Replaces the list with the paths in a text file, one a line.</summary>
        public void LoadFromTextFile(string fileName)
        {
            _items.Clear();
            foreach (var line in File.ReadAllLines(fileName))
            {
                if (line.Trim().Length > 0) _items.Add(line.Trim());
            }
        }

        /// <summary>Whether the page set file at the index is there.</summary>
        public bool ExistsAt(int index)
        {
            return index >= 0 && index < _items.Count && File.Exists(_items[index]);
        }
    }
}
