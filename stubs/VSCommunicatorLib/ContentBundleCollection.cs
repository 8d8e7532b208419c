// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The installed content bundles (each may bring a plug-in).</summary>
    public class ContentBundleCollection
    {
        private readonly List<ContentBundle> _items = new List<ContentBundle>();

        public int Count { get { return _items.Count; } }

        public ContentBundle GetAt(int index)
        {
            return _items[index];
        }

        public void Add(ContentBundle bundle)
        {
            _items.Add(bundle);
        }
    }
}
