/*
 * Wraps an observable list of change-notifying items, letting callers add, insert, remove by index
 * or clear, while exposing only indexed reads and enumeration. Each mutating call first raises
 * CollectionChanging and then hands the edit to the inner collection. The inner collection then
 * raises its own CollectionChanged, so listeners get a signal before and after every edit.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System;
using System.Linq;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    public class ItemCollection<T> : IItemCollection<T>, IEnumerable<T>, INotifyCollectionChanged
          where T : INotifyPropertyChanged
    {
        #region Fields
        private readonly ObservableCollection<T> _items = new ObservableCollection<T>();
        #endregion

        #region Events

        /// <summary>
        /// Handlers are attached directly to the inner collection's event, so they receive the
        /// inner collection as sender rather than this wrapper.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { _items.CollectionChanged += value; }
            remove { _items.CollectionChanged -= value; }
        }

        public event EventHandler CollectionChanging;
        #endregion

        #region Collection methods
        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }


        public void Add(T item)
        {
            FirePropertyChanging();
            _items.Add(item);
        }

        public void Clear()
        {
            // CollectionChanging is raised even when the list is already empty.
            FirePropertyChanging();
            _items.Clear();
        }

        public void Insert(int index, T item)
        {
            FirePropertyChanging();
            _items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            // CollectionChanging fires before the index is checked, so an out-of-range index still
            // raises it before the inner call throws.
            FirePropertyChanging();
            _items.RemoveAt(index);
        }
        #endregion

        #region Enumerable methods

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region Plumbing
        /// <summary>
        /// Raises CollectionChanging with empty arguments, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void FirePropertyChanging()
        {
            if (CollectionChanging != null)
            {
                CollectionChanging(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
