/*
 * Enumerates an IItemCollection by position, reading the element at the current index on every
 * Current call rather than caching it. The index starts at -1, so MoveNext must be called before
 * Current is read; Reset puts it back there.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    public sealed class ItemCollectionEnumerator<TItem> : IEnumerator<TItem>
        where TItem : INotifyPropertyChanged
    {
        private readonly IItemCollection<TItem> _selectedPagesSet;

        public ItemCollectionEnumerator(IItemCollection<TItem> selectedPagesSet)
        {
            _selectedPagesSet = selectedPagesSet;
        }

        public TItem Current
        {
            get
            {
                return _selectedPagesSet[_index];
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            // Pre-increment: the first call moves from -1 to 0, and the result compares against
            // the collection's count at call time.
            ++_index;
            return _index < _selectedPagesSet.Count;
        }

        public void Reset()
        {
            _index = -1;
        }

        private int _index = -1;
    }
}
