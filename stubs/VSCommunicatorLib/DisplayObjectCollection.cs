// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface DisplayObjectCollection
    {
        int Count();
        IDisplayObject GetAt(int index);
        IDisplayObject GetObjectByID(int id);
        void Add(IDisplayObject displayObject);
    }

    /// <summary>The display objects (buttons, texts, pictures) of a page, in order.</summary>
    public class DisplayObjectCollectionClass : DisplayObjectCollection
    {
        private readonly List<IDisplayObject> _items = new List<IDisplayObject>();
        private readonly Page _page;

        public DisplayObjectCollectionClass(Page page)
        {
            _page = page;
        }

        public int Count()
        {
            return _items.Count;
        }

        public IDisplayObject GetAt(int index)
        {
            return _items[index];
        }

        public IDisplayObject GetObjectByID(int id)
        {
            return _items.Find(o => o.ID == id);
        }

        /// <summary>Puts an object on the page.</summary>
        public void Add(IDisplayObject displayObject)
        {
            displayObject.Page = _page;
            _items.Add(displayObject);
        }
    }
}
