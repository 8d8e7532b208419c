/*
 * Holds a list of items together with the filter that decides selections, and enumerates that list
 * directly. Index lookups and selections check their bounds and return null or false, rather than
 * throwing, when the list is null or the index is out of range.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PictureViewer
{
    public class ItemsCollection : IEnumerable<Item>
    {
        private List<Item> _items;
        private Filter _currentFilter;

        public ItemsCollection(Filter defaultFilter, List<Item> items)
        {
            _currentFilter = defaultFilter;
            _items = items;
        }

        public Filter CurrentFilter
        {
            get { return _currentFilter; }
            set { _currentFilter = value; }
        }

        public List<Item> Items
        {
            get { return _items; }
        }


        /// <summary>
        /// Returns null for a null list or for an index outside 0 to Count - 1.
        /// </summary>
        internal Item GetAt(int p)
        {
            if (_items != null && p >= 0 && p < _items.Count && _items.Count > 0)
                return _items[p];
            return null;
        }

        #region IEnumerable<Item> Members

        public IEnumerator<Item> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// True only when the index is in range, a filter is set and the filter's PerformSelect
        /// accepts the item with this selection type. What the selection changes is left to the
        /// filter.
        /// </summary>
        internal bool Select(int index, SelectionType selection)
        {
            if (_items != null && index >= 0 && index < _items.Count && _items.Count > 0 &&
                _currentFilter != null && _currentFilter.PerformSelect(_items[index], selection))
            {
                return true;
            }
            else
                return false;
        }
    }
}
