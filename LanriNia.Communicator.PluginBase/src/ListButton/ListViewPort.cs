/*
 * Maps a fixed row of ButtonsCount buttons onto a scrolling window of items. Some button indexes
 * can be reserved for scrolling up or down, and these reserved indexes reduce ViewSize and shift
 * item lookups only while scrolling in that direction is possible. The viewport listens for
 * PropertyChanged only on the items inside the current range, moving those subscriptions as the
 * range scrolls or resizes. It raises ViewChanged after a scroll, an item change or a collection
 * change. Page numbers are computed on the assumption that the first page has no up button and the
 * last page has no down button.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    public sealed class ListViewPort<T> : IDisposable where T : class, INotifyPropertyChanged
    {
        public event EventHandler ViewChanged;

        private readonly IItemCollection<T> _items;
        private ItemCollectionRange<T> _itemsRange;

        /// <summary>
        /// Sorted button indexes reserved for each scroll direction. A reserved index counts as
        /// skipped only while scrolling in its direction is possible.
        /// </summary>
        private readonly Dictionary<ScrollDirection, SortedSet<int>> _associatedScrollButtonIndexes = 
            new Dictionary<ScrollDirection, SortedSet<int>>
        {
            {ScrollDirection.Down, new SortedSet<int>()},
            {ScrollDirection.Up, new SortedSet<int>()},
        };

        /// <summary>
        /// Starts at offset 0 with every button showing an item, because no indexes are reserved
        /// yet. ScrollStep defaults to one full row of buttons.
        /// </summary>
        public ListViewPort(IItemCollection<T> items, int buttonsCount)
        {
            _items = items;

            _items.CollectionChanged += OnItemCollectionChanged;
            _items.CollectionChanging += ItemsOnCollectionChanging;

            ButtonsCount = buttonsCount;
            ScrollStep = buttonsCount;

            _itemsRange = new ItemCollectionRange<T>(_items, buttonsCount);
            SubscribeOnItemChanged(_itemsRange);
        }

        public int ScrollStep { get; set; }

        public int ButtonsCount { get; set; }

        public int ViewSize
        {
            get
            {
                return _itemsRange.ViewSize;
            }
            set
            {
                // The whole range is resubscribed because a resize can change which items are in
                // view. This setter is also how UpdateViewSizeByAssociatedButtons keeps
                // subscriptions current.
                UnsubscribeOnItemChanged(_itemsRange);
                _itemsRange = _itemsRange.Resize(value);
                SubscribeOnItemChanged(_itemsRange);
            }
        }

        public int ScrollPageCount
        {
            // The page count is the 1-based page number of the last item.
            get { return GetPageNumberOfItemIndex(_items.Count - 1); }
        }

        public int ScrollPageCurrent
        {
            get { return GetPageNumberOfItemIndex(_itemsRange.Offset); }
        }

        public T this[int index]
        {
            get
            {
                if (IsIndexSkipped(index))
                {
                    return default(T);
                }

                // Converts a button index to a view index by subtracting the active reserved
                // indexes below it. With ButtonsCount 6, Up at 0, Down at 5 and both directions
                // possible, button 0 returns null and button 3 reads view index 2.
                var skippedIndexesCount = GetSkippedIndexesCount(index, _itemsRange);
                return _itemsRange[index - skippedIndexesCount];
            }
        }

        public void ScrollUp()
        {
            Scroll(-ScrollStep);
        }

        public void ScrollDown()
        {
            Scroll(ScrollStep);
        }

        public bool CanScrollUp()
        {
            return CanScrollUp(_itemsRange);
        }

        public bool CanScrollDown()
        {
            return CanScrollDown(_itemsRange);
        }

        public void ScrollPageUp()
        {
            // Measures the step by the number of skipped buttons at the target position, so the
            // step equals the view size that the new range will have. Example: with 20 items,
            // Offset 9, ButtonsCount 6, Up at 0 and Down at 5, moving by -6 lands on offset 3 with
            // both directions active, so the step is 4 and the new offset is 5.
            var nextSkippedIndexesCount = GetNextSkippedIndexesCount(-ButtonsCount);
            var realPageUpStep = ButtonsCount - nextSkippedIndexesCount;

            Scroll(-realPageUpStep);
        }

        public void ScrollPageDown()
        {
            // Steps by the current ViewSize, so the next page starts right after the last item
            // shown.
            Scroll(ViewSize);
        }

        public IEnumerable<int> GetAssociatedIndexes(ScrollDirection direction)
        {
            return _associatedScrollButtonIndexes[direction];
        }

        public void Dispose()
        {
            _items.CollectionChanged -= OnItemCollectionChanged;
            _items.CollectionChanging -= ItemsOnCollectionChanging;
            UnsubscribeOnItemChanged(_itemsRange);
            (_items as IDisposable)?.Dispose();
        }

        public void AssociateButtonIndex(ScrollDirection direction, int index)
        {
            // Adding an index that is already reserved changes nothing, because the set ignores
            // duplicates. ViewSize is still recomputed.
            _associatedScrollButtonIndexes[direction].Add(index);
            UpdateViewSizeByAssociatedButtons();
        }

        /// <summary>
        /// ViewSize is not recomputed here; it changes at the next scroll or collection change.
        /// </summary>
        public void ClearAssociateButtonIndexes()
        {
            foreach (var indexes in _associatedScrollButtonIndexes)
            {
                indexes.Value.Clear();
            }
        }

        public int GetPageIndexOfItemIndex(int itemIndex)
        {
            // Zero-based: GetPageNumberOfItemIndex counts pages from 1.
            return GetPageNumberOfItemIndex(itemIndex) - 1;
        }

        public void ScrollToPage(int pageIndex)
        {
            // After this unsubscribe, UpdateViewSizeByAssociatedButtons subscribes the reset range
            // again through the ViewSize setter. With pageIndex 0, or when scrolling down is not
            // possible, ViewChanged is not raised.
            UnsubscribeOnItemChanged(_itemsRange);
            _itemsRange = _itemsRange.Move(-_itemsRange.Offset);
            UpdateViewSizeByAssociatedButtons();

            while (pageIndex > 0 && CanScrollDown())
            {
                pageIndex--;
                ScrollPageDown();
            }
        }

        private bool CanScrollUp(ItemCollectionRange<T> itemsRange)
        {
            return itemsRange.Offset > 0;
        }

        private bool CanScrollDown(ItemCollectionRange<T> itemsRange)
        {
            // True while items exist past the end of the window.
            return itemsRange.Offset + itemsRange.ViewSize < _items.Count;
        }

        private bool CanScroll(ScrollDirection direction, ItemCollectionRange<T> itemsRange)
        {
            switch (direction)
            {
                case ScrollDirection.Up:
                    return CanScrollUp(itemsRange);
                case ScrollDirection.Down:
                    return CanScrollDown(itemsRange);
                default:
                    return false;
            }
        }

        private void Scroll(int offset)
        {
            if (offset == 0)
            {
                return;
            }

            var newItems = _itemsRange.Move(offset);
            // Move clamps the offset, so at either end the range can come back equal to the
            // current one. In that case no subscription changes and no event happen.
            if (newItems == _itemsRange)
            {
                return;
            }

            // Only the items that leave the view are unsubscribed, and only the items that enter
            // it are subscribed.
            UnsubscribeOnItemChanged(_itemsRange.Subtract(newItems));
            SubscribeOnItemChanged(newItems.Subtract(_itemsRange));
            _itemsRange = newItems;
            // Moving can turn a direction's reserved buttons on or off, so the view size is
            // recomputed for the new position.
            UpdateViewSizeByAssociatedButtons();

            if (ViewChanged != null)
            {
                ViewChanged(null, EventArgs.Empty);
            }
        }

        private int GetNextSkippedIndexesCount(int offset)
        {
            // Evaluates a hypothetical move without changing the current range.
            var newItems = _itemsRange.Move(offset);
            return GetSkippedIndexesCount(ButtonsCount, newItems);
        }

        private void SubscribeOnItemChanged(IEnumerable<T> view)
        {
            // Enumeration stops at ItemInViewCount, so the null slots are never touched.
            foreach (var item in view)
            {
                item.PropertyChanged += OnItemChanged;
            }
        }

        private void UnsubscribeOnItemChanged(IEnumerable<T> view)
        {
            foreach (var item in view)
            {
                item.PropertyChanged -= OnItemChanged;
            }
        }

        private void OnItemChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (ViewChanged != null)
            {
                ViewChanged(this, EventArgs.Empty);
            }
        }

        private void ItemsOnCollectionChanging(object sender, EventArgs eventArgs)
        { 
            // We are not interested in collection changes, so lets stop listen to it. Range should stay the same.
            UnsubscribeOnItemChanged(_itemsRange);
        }

        private void OnItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            var oldItemsRange = _itemsRange;
            // Recomputed first, because the collection's size decides whether scrolling down is
            // still possible.
            UpdateViewSizeByAssociatedButtons();

            // If the view size changed or the old start now lies past the end, the window restarts
            // at 0 and pages down until it covers the old offset. Example: with 4 buttons, none
            // reserved, old offset 8, and 6 items left, it moves 0 → 4 and stops because 4 + 4 < 6
            // is false.
            if (oldItemsRange.ViewSize != _itemsRange.ViewSize || oldItemsRange.Offset >= _items.Count)
            {
                // If the collection size has changed we need to recalculate the view range and move it at the end.
                _itemsRange = _itemsRange.Move(-_itemsRange.Offset);
                UpdateViewSizeByAssociatedButtons();

                while (CanScrollDown() && oldItemsRange.Offset >= _itemsRange.Offset + _itemsRange.ViewSize)
                {
                    ScrollPageDown();
                }
            }
            else
            {
                // In case if we have inserted/removed items that not participate in the view, we should refresh subscription to the collection items.
                _itemsRange = _itemsRange.Move(0);
                // Move(0) clamps the offset again. The ViewSize setter inside this call
                // resubscribes the range, and the explicit calls below repeat that for the old and
                // new ranges.
                UpdateViewSizeByAssociatedButtons();

                UnsubscribeOnItemChanged(oldItemsRange);
                SubscribeOnItemChanged(_itemsRange);
            }

            if (ViewChanged != null)
            {
                ViewChanged(this, EventArgs.Empty);
            }
        }

        private int GetSkippedIndexesCount(int searchIndex, ItemCollectionRange<T> newItemsRange)
        {
            // Counts the reserved indexes below searchIndex, but only for directions that can
            // scroll at the given range. CanScrollDown uses that range's current ViewSize.
            return _associatedScrollButtonIndexes.Sum(k => CanScroll(k.Key, newItemsRange) 
                ? k.Value.Count(i => i < searchIndex)
                : 0);
        }

        private void UpdateViewSizeByAssociatedButtons()
        {
            var skippedIndexesCount = GetSkippedIndexesCount(ButtonsCount, _itemsRange);
            // Example: with ButtonsCount 6, Up at 0, Down at 5 and both directions possible,
            // ViewSize is 4.
            ViewSize = ButtonsCount - skippedIndexesCount;
        }

        private bool IsIndexSkipped(int index)
        {
            // Unlike GetSkippedIndexesCount, this checks the exact index rather than the indexes
            // below it.
            return _associatedScrollButtonIndexes.Any(k =>
                CanScroll(k.Key, _itemsRange) && k.Value.Contains(index));
        }

        /// <summary>
        /// Returns a 1-based page number. The first page loses only the down buttons, the last page
        /// loses only the up buttons, and middle pages lose both; the reserved counts are used
        /// whether or not scrolling is possible. Example: with 20 items, 6 buttons, one up and one
        /// down: the first page holds 5, middle pages 4 and the last page 5. Offset 12 gives (12 -
        /// 5) / 4 + 2 = 3. The method returns 0 when ViewSize is 0, or when middle pages would be
        /// empty past page two.
        /// </summary>
        private int GetPageNumberOfItemIndex(int offset)
        {
            if (ViewSize == 0) return 0;

            int itemCount = _items.Count;

            if (itemCount <= ButtonsCount) return 1;

            int headerCount = _associatedScrollButtonIndexes[ScrollDirection.Up].Count;
            int footerCount = _associatedScrollButtonIndexes[ScrollDirection.Down].Count;

            int firstPageSize = ButtonsCount - footerCount;            
            int middlePageSize = ButtonsCount - footerCount - headerCount;
            int lastPageSize = ButtonsCount - headerCount;

            if (offset < firstPageSize)
                return 1;             
            if (itemCount <= firstPageSize + lastPageSize)
                return 2;            
            if (middlePageSize == 0)
                return 0;
            if (itemCount <= offset + lastPageSize)
                return (offset - firstPageSize - lastPageSize) / middlePageSize + 2 + 1;
            
            return (offset - firstPageSize) / middlePageSize + 1 + 1;
        }
    }
}
