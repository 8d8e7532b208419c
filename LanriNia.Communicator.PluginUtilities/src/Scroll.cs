/*
 * Tracks the first visible index of a list shown one page at a time and raises Scrolled after a
 * move. PerformScroll records the page size and turns each ScrollType into a clamped move up or
 * down, or into a direct jump. ScrollDown keeps the index no higher than the total minus one page,
 * so the last page stays full. GetLastItemIndexOnPage derives the end of the shown range from the
 * same index and page size.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PluginUtilities
{
    public class Scroll
    {
        private int _totalItemsCount;
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event EventHandler Scrolled = delegate { };
        private int _currentScrollIndex;

        public Scroll(int totalItemsCount)
        {
            _totalItemsCount = totalItemsCount;
            _currentScrollIndex = 0;
        }

        public int CurrentScrollIndex
        {
            get { return _currentScrollIndex; }
            // Out-of-range values are ignored rather than clamped, so the previous index stays.
            private set
            {
                if (value >= 0 && value < _totalItemsCount)
                {
                    _currentScrollIndex = value;
                }
            }
        }

        public int ItemsPerPage { get; set; }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set { _totalItemsCount = value; }
        }

        public int GetLastItemIndexOnPage()
        {
            // Index plus page size, capped at the total. For example index 10, 5 per page and 12
            // items gives 15, which is capped to 12.
            int lastItemIndexOnPage = _currentScrollIndex + ItemsPerPage;
            if (lastItemIndexOnPage <= _totalItemsCount)
            {
                return lastItemIndexOnPage;
            }
            else
            {
                return _totalItemsCount;
            }
        }

        public void ResetScroll()
        {
            _currentScrollIndex = 0;
            Scrolled(this, EventArgs.Empty);
        }

        /// <summary>
        /// Always returns true. For the specific type, numberOfLinesToScroll is the target index,
        /// and Scrolled fires only when the index ends equal to it. toTop and toBottom move by the
        /// full item count and rely on clamping.
        /// </summary>
        public bool PerformScroll(ScrollType scrollType, int numberOfLinesToScroll, int itemsPerPage)
        {
            ItemsPerPage = itemsPerPage;
            switch (scrollType)
            {
                case ScrollType.customDown:
                    ScrollDown(numberOfLinesToScroll, itemsPerPage);
                    break;
                case ScrollType.customUp:
                    ScrollUp(numberOfLinesToScroll);
                    break;
                case ScrollType.pageDown:
                    ScrollDown(itemsPerPage, itemsPerPage);
                    break;
                case ScrollType.pageUp:
                    ScrollUp(itemsPerPage);
                    break;
                case ScrollType.specific:
                    CurrentScrollIndex = numberOfLinesToScroll;
                    if (CurrentScrollIndex == numberOfLinesToScroll)
                    {
                        Scrolled(this, EventArgs.Empty);
                    }
                    break;
                case ScrollType.toBottom:
                    ScrollDown(_totalItemsCount, itemsPerPage);
                    break;
                case ScrollType.toTop:
                    ScrollUp(_totalItemsCount);
                    break;
            }
            return true;
        }

        private void ScrollUp(int numberOfLinesToScroll)
        {
            _currentScrollIndex -= numberOfLinesToScroll;
            if (_currentScrollIndex < 0)
            {
                _currentScrollIndex = 0;
            }
            Scrolled(this, EventArgs.Empty);
        }

        private void ScrollDown(int numberOfLinesToScroll, int itemsPerPage)
        {
            // When everything fits on one page, the index snaps to 0 and no Scrolled event is
            // raised.
            if (_totalItemsCount <= itemsPerPage)
            {
                _currentScrollIndex = 0;
                return;
            }
            _currentScrollIndex += numberOfLinesToScroll;
            // Example: 20 items, 5 per page and index 12 scrolled by 10 give 22, which is cut to
            // 15, so the last page shows items 15 to 19.
            if (_currentScrollIndex > _totalItemsCount - itemsPerPage)
            {
                _currentScrollIndex = _totalItemsCount - itemsPerPage;
            }
            Scrolled(this, EventArgs.Empty);
        }
    }
}
