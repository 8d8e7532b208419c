/*
 * Tracks the items shown on one page of a page set through the filter currently applied, and maps
 * UI positions to item positions by adding that filter's scroll level. Applying a filter gives it
 * the current collection, takes the filter's output as the new collection and subscribes to the
 * filter's change event. Each change, including an accepted selection, updates the scroll size for
 * the filter's ID and re-raises the event as OnItemsChanged.
 */
using System;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer
{
    public class PageHandler
    {
        private string _pageName = "";
        private string _pageSetName = "";
        private ItemsCollection _items;
        private Filter _lastFilter;
        private ScrollManager _scrollManager = new ScrollManager();
        private SelectionType _currentSelectionType = SelectionType.Single;

        public PageHandler(string pageName, string pageSetName, Filter defaultFilter, ItemsCollection items)
        {
            _pageSetName = pageSetName;
            _pageName = pageName;
            _items = items;
            ApplyFilter(defaultFilter);
        }

        public Filter LastFilter
        {
            get { return _lastFilter; }
        }

        public string PageName
        {
            get { return _pageName; }
        }

        public string PageSetName
        {
            get { return _pageSetName; }
            set { _pageSetName = value; }
        }

        public SelectionType SelectionType
        {
            get { return _currentSelectionType; }
            set { _currentSelectionType = value; }
        }

        /// <summary>
        /// A filter with the same ID as the current one is ignored. Otherwise the previous filter
        /// is unsubscribed first, so only one filter's changes reach this page. After the first
        /// call, the collection passed to Apply is the previous filter's output.
        /// </summary>
        public void ApplyFilter(Filter filter)
        {
            if (_lastFilter != null)
            {
                if (filter.ID == _lastFilter.ID)
                    return;
                _lastFilter.OnItemsCollectionChanged -= new OnItemsChangeEventHandler(_lastFilter_OnItemsCollectionChanged);
            }
            _lastFilter = filter;
            _lastFilter.OnItemsCollectionChanged += new OnItemsChangeEventHandler(_lastFilter_OnItemsCollectionChanged);
            _lastFilter.Apply(_items);
            _items = _lastFilter.OutputItems;
            _scrollManager.SetSizeOfAll(_lastFilter.ID, _items.Items.Count);
        }

        public event OnItemsChangeEventHandler OnItemsChanged;

        void _lastFilter_OnItemsCollectionChanged(object sender, OnItemsChangeEventArgs e)
        {
            _items = _lastFilter.OutputItems;

            _scrollManager.SetSizeOfAll(_lastFilter.ID, _items.Items.Count);
            EventHelper.Fire(OnItemsChanged, sender, e);
        }

        /// <summary>
        /// UI index 0 maps to the item at the scroll level, so a scroll level of 10 and index 3
        /// give item 13. An index out of range gives null.
        /// </summary>
        public Item GetItemByIndex(int index)
        {
            return _items.GetAt(index + _scrollManager.GetScrollLevel(_lastFilter.ID));
        }

        public void SelectItemByIndex(int uiIndex)
        {
            Item currItem = _items.GetAt(uiIndex + _scrollManager.GetScrollLevel(_lastFilter.ID));
            // Any accepted selection is announced through the same handler as a filter change. A
            // group item also scrolls back to location 0 first.
            if (_items.Select(uiIndex + _scrollManager.GetScrollLevel(_lastFilter.ID), _currentSelectionType))
            {
                if (currItem != null && currItem.IsGroup)
                {
                    _scrollManager.SetScrolling(ScrollType.toLocation, 0, -1, _lastFilter.ID);
                }
                _lastFilter_OnItemsCollectionChanged(this, new OnItemsChangeEventArgs(false));
            }
        }

        public bool SetScrolling(ScrollType description, int custom, int buttonTypeCount)
        {
            return _scrollManager.SetScrolling(description, custom, buttonTypeCount, _lastFilter.ID);
        }

        internal ScrollInfo GetScrollInfo()
        {
            return _scrollManager.GetScrollInfo(_lastFilter.ID);
        }
    }
}
