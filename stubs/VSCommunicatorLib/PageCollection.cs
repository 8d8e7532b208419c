// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The pages of a display, in order.</summary>
    public class PageCollection
    {
        private readonly List<Page> _items = new List<Page>();
        private readonly Display _display;

        public PageCollection(Display display)
        {
            _display = display;
        }

        public int Count { get { return _items.Count; } }

        public Page GetAt(int index)
        {
            return _items[index];
        }

        public int GetIndex(string name)
        {
            return _items.FindIndex(p => p.Name == name);
        }

        public Page GetByName(string name)
        {
            return _items.Find(p => p.Name == name);
        }

        /// <summary>Adds a page with the given name; the first page added becomes the active page.</summary>
        public Page Add(string name)
        {
            var page = new Page { Name = name, Display = _display };
            _items.Add(page);
            if (_display != null && _display.ActivePage == null)
            {
                _display.ActivePage = page;
            }
            return page;
        }
    }
}
