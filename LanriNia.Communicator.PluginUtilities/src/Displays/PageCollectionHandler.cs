using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// Page navigation that wraps around at both ends, relative to the page that was active when
    /// the handler was created.
    /// </summary>
    public class PageCollectionHandler
    {
        /// <summary>The <see cref="PageCollection">PageCollection</see> with the pages.</summary>
        private PageCollection _pages;

        private int _currentIndex;

        /// <summary>
        /// Constructor of <see cref="PageCollectionHandler">PageCollectionHandler</see>.
        /// </summary>
        /// <param name="pages">The <see cref="PageCollection">PageCollection</see> containing all pages in a <see cref="Display">Display</see>.</param>
        public PageCollectionHandler(PageCollection pages)
        {
            _pages = pages;
            // The display is reached through the first page, so the collection must not be empty.
            // The index is taken once, and later page switches are not tracked.
            _currentIndex = pages.GetIndex(pages.GetAt(0).Display.ActivePage.Name);
        }

        /// <summary>
        /// Retieves the <see cref="Page">Page</see> object with the an specific index in the collection.
        /// </summary>
        /// <param name="index">The index of <see cref="Page">Page</see> to be retrieved.</param>
        /// <returns><see cref="Page">Page</see> object with the specified index.</returns>
        public Page this[int index]
        {
            get
            {
                if (index < 0 || index >= _pages.Count)
                {
                    return null;
                }
                return _pages.GetAt(index);
            }
            set
            {
                if (index >= 0 && index < _pages.Count)
                {
                    _pages.GetAt(index);
                }
            }
        }

        public string NextPageName()
        {
            // Wraps from the last page to the first: with 3 pages and current index 2, the result
            // is page 0.
            if (_currentIndex + 1 == _pages.Count)
            {
                return _pages.GetAt(0).Name;
            }
            return _pages.GetAt(_currentIndex + 1).Name;
        }

        public string PreviousPageName()
        {
            // Wraps from the first page to the last: with 3 pages and current index 0, the result
            // is page 2.
            if (_currentIndex == 0)
            {
                return _pages.GetAt(_pages.Count - 1).Name;
            }
            return _pages.GetAt(_currentIndex - 1).Name;
        }

        public string FirstPageName()
        {
            return _pages.GetAt(0).Name;
        }

        public string LastPageName()
        {
            return _pages.GetAt(_pages.Count - 1).Name;
        }

    }
}
