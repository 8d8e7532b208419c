/*
 * Represents an immutable window over an IItemCollection, given by a start Offset and a ViewSize.
 * Move, Resize and Subtract return new instances instead of changing this one. Enumeration,
 * through ItemCollectionRangeEnumerator, yields only the ItemInViewCount items actually present.
 * Equality compares the collection reference, size and offset, so a caller can see that a move
 * changed nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    class ItemCollectionRange<T> : IEnumerable<T> where T : class, INotifyPropertyChanged
    {
        private readonly IItemCollection<T> _items;
        private readonly int _viewSize;

        public ItemCollectionRange(IItemCollection<T> items, int viewSize)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            if (viewSize < 0)
            {
                throw new ArgumentOutOfRangeException("viewSize", "Non negative value is required.");
            }

            _items = items;
            _viewSize = viewSize;
            // With offset 0, AdjustOffset returns 0 in every case, so a new public range always
            // starts at the first item.
            Offset = AdjustOffset(0);
        }

        /// <summary>
        /// Skips validation and clamping; Move passes an offset already clamped by AdjustOffset,
        /// while Resize and Subtract pass theirs unadjusted.
        /// </summary>
        private ItemCollectionRange(IItemCollection<T> items, int viewSize, int offset)
        {
            _items = items;
            _viewSize = viewSize;
            Offset = offset;
        }

        public int Offset { get; private set; }

        public int ViewSize
        {
            get
            {
                return _viewSize;
            }
        }

        public int ItemInViewCount
        {
            get
            {
                if (_viewSize == 0 || _items.Count == 0)
                {
                    return 0;
                }
                // Items left after Offset, capped by the view size: with 10 items, Offset 8 and
                // ViewSize 4, this gives Min(4, 2) = 2. If the collection has shrunk below Offset,
                // the result is negative and enumeration yields nothing.
                return Math.Min(_viewSize, _items.Count - Offset);
            }
        }

        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= _viewSize)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                // Slots inside the view size but past the last available item read as null instead
                // of throwing.
                if (index >= ItemInViewCount)
                {
                    return null;
                }

                return _items[Offset + index];
            }
        }

        /// <summary>
        /// A null left operand is equal only to null.
        /// </summary>
        public static bool operator ==(ItemCollectionRange<T> a, ItemCollectionRange<T> b)
        {
            // The cast to object compares references, so this check does not call the operator
            // again.
            if (((object)a) == null)
            {
                return ((object)b) == null;
            }
            return a.Equals(b);
        }

        public static bool operator !=(ItemCollectionRange<T> a, ItemCollectionRange<T> b)
        {
            return !(a == b);
        }

        public static ItemCollectionRange<T> GetEmptyRange(IItemCollection<T> items)
        {
            return new ItemCollectionRange<T>(items, 0, 0);
        }

        public ItemCollectionRange<T> Move(int offset)
        {
            // The new offset is clamped to [0, Count - 1]: with 10 items and Offset 3, Move(20)
            // gives 9 and Move(-10) gives 0. The view size is kept even if fewer items remain.
            return new ItemCollectionRange<T>(_items, _viewSize, AdjustOffset(Offset + offset));
        }

        /// <summary>
        /// Unlike the public constructor, the size is not checked here, and the offset is kept as
        /// it is.
        /// </summary>
        public ItemCollectionRange<T> Resize(int size)
        {
            return new ItemCollectionRange<T>(_items, size, Offset);
        }

        /// <summary>
        /// Returns the part of this range that the other range does not cover. With ViewSize 4,
        /// this at Offset 2 and the other at Offset 0: size = 2, and newOffset = 0 + 4 = 4, so the
        /// result covers items 4 and 5. If both offsets are equal, the size is 0 and nothing is
        /// enumerated.
        /// </summary>
        public ItemCollectionRange<T> Subtract(ItemCollectionRange<T> itemCollectionRange)
        {
            if (itemCollectionRange._viewSize != _viewSize)
            {
                throw new ArgumentException("Only viewports with equal size could be subtracted.", "itemCollectionRange");
            }

            var size = Math.Abs(Offset - itemCollectionRange.Offset);
            // The ranges are farther apart than one view and do not overlap, so all of this range
            // is returned.
            if (size > _viewSize)
            {
                return this;
            }

            // When this range lies before the other, the difference starts at this range's own
            // offset. Otherwise it starts right after the other range ends.
            var newOffset = Offset <= itemCollectionRange.Offset
                ? Offset
                : itemCollectionRange.Offset + itemCollectionRange._viewSize;
            if (newOffset >= _items.Count)
            {
                return GetEmptyRange(_items);
            }

            return new ItemCollectionRange<T>(_items, size, newOffset);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new ItemCollectionRangeEnumerator<T>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override int GetHashCode()
        {
            // Multiplying by the prime 397 mixes the collection hash, size and offset together,
            // which matches the three fields Equals compares.
            return (((_items != null ? _items.GetHashCode() : 0) * 397) ^ _viewSize) * 397 ^ Offset;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ItemCollectionRange<T>);
        }

        protected bool Equals(ItemCollectionRange<T> other)
        {
            if (((object)other) == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // The collection is compared by reference, so two ranges over different collections
            // with the same contents are never equal.
            return ReferenceEquals(_items, other._items) && _viewSize == other._viewSize && Offset == other.Offset;
        }

        /// <summary>
        /// Clamps an offset to a valid item index, giving 0 for an empty collection, so a non-empty
        /// range always starts on an existing item.
        /// </summary>
        private int AdjustOffset(int offset)
        {
            if (offset < 0)
            {
                return 0;
            }
            if (_items.Count == 0)
            {
                return 0;
            }

            if (offset >= _items.Count)
            {
                return _items.Count - 1;
            }

            return offset;
        }
    }
}
