/*
 * Tracks the index of the first visible item in a list shown a page at a time. PerformScroll maps
 * each ScrollType onto ScrollUp, ScrollDown or a direct set of CurrentScrollIndex, which keeps the
 * index between 0 and the last full page. GetLastItemIndexOnPage uses the ItemsPerPage property,
 * not the page size passed to PerformScroll. Setting TotalItemsCount does not adjust the current
 * index.
 */
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.SkypePlugin
{
    public class Scroll
    {
        private int _totalItemsCount;
        private int _currentScrollIndex;

        public Scroll(int totalItemsCount)
        {
            _totalItemsCount = totalItemsCount;
            _currentScrollIndex = 0;
        }

        public int CurrentScrollIndex
        {
            get { return _currentScrollIndex;}
            // Out-of-range values are ignored rather than clamped, so a GoTo past the end leaves
            // the position unchanged.
            private set
            {
                if (value >= 0 && value < _totalItemsCount)
                {
                    _currentScrollIndex = value;
                }
            }
        }

        public int ItemsPerPage { get; set; }

        public void ResetScroll()
        {
            _currentScrollIndex = 0;
        }

        /// <summary>
        /// For GoTo, numberOfLinesToScroll is the target index rather than a distance; the result
        /// is always true.
        /// </summary>
        public bool PerformScroll(ScrollType scrollType, int numberOfLinesToScroll, int itemsPerPage)
        {
            switch (scrollType)
            {
                case ScrollType.ScrollDown:
                    ScrollDown(numberOfLinesToScroll, itemsPerPage);
                    break;
                case ScrollType.ScrollUp:
                    ScrollUp(numberOfLinesToScroll);
                    break;
                case ScrollType.PageDown:
                    ScrollDown(itemsPerPage, itemsPerPage);
                    break;
                case ScrollType.PageUp:
                    ScrollUp(itemsPerPage);
                    break;
                case ScrollType.GoTo:
                    CurrentScrollIndex = numberOfLinesToScroll;
                    break;
                case ScrollType.GoToEnd:
                    // Scrolling down by the whole count clamps to the last full page: with 10
                    // items and 4 per page the index becomes 6.
                    ScrollDown(_totalItemsCount, itemsPerPage);
                    break;
                case ScrollType.GoToBeginning:
                    // Subtracting the whole count always drives the index below zero, which
                    // ScrollUp clamps to 0.
                    ScrollUp(_totalItemsCount);
                    break;
            }

            return true;
        }

        private void ScrollUp(int numberOfLinesToScroll)
        {
            _currentScrollIndex = _currentScrollIndex - numberOfLinesToScroll;
            if (_currentScrollIndex < 0)
            {
                _currentScrollIndex = 0;
            }
        }

        private void ScrollDown(int numberOfLinesToScroll, int itemsPerPage)
        {
            // When everything fits on one page, such as 3 items with 4 per page, the index stays
            // where it is.
            if (_totalItemsCount <= itemsPerPage)
            {
                return;
            }
            _currentScrollIndex = _currentScrollIndex + numberOfLinesToScroll;
            // With 10 items and 4 per page, index 5 plus 4 gives 9, which is clamped to 6 so the
            // last page stays full.
            if (_currentScrollIndex > _totalItemsCount - itemsPerPage)
            {
                _currentScrollIndex = _totalItemsCount - itemsPerPage;
            }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set { _totalItemsCount = value; }
        }

        public int GetLastItemIndexOnPage()
        {
            // This gives one past the last shown item: index 8 with 4 per page gives 12, which is
            // capped at 10 items.
            int numberOfLastIndexOnPage = _currentScrollIndex + ItemsPerPage;
            if (numberOfLastIndexOnPage <= _totalItemsCount)
            {
                return numberOfLastIndexOnPage;
            }
            return _totalItemsCount;
        }
    }
}
