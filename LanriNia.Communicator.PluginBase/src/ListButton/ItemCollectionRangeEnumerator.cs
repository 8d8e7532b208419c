/*
 * Enumerates an ItemCollectionRange from view index 0. It stops at ItemInViewCount rather than
 * ViewSize, so the null slots past the last item are never yielded. Current is read through the
 * range's indexer each time it is accessed.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    class ItemCollectionRangeEnumerator<T> : IEnumerator<T> where T : class, INotifyPropertyChanged
    {
        private readonly ItemCollectionRange<T> _itemCollectionRange;
        private int _index = -1;

        public ItemCollectionRangeEnumerator(ItemCollectionRange<T> itemCollectionRange)
        {
            _itemCollectionRange = itemCollectionRange;
        }

        public T Current
        {
            get
            {
                return _itemCollectionRange[_index];
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public bool MoveNext()
        {
            _index++;
            // The count is read on every step, so it reflects the range's collection at that
            // moment.
            return _index < _itemCollectionRange.ItemInViewCount;
        }

        public void Reset()
        {
            _index = -1;
        }

        public void Dispose()
        {
        }
    }
}
