/*
 * Creates a ListViewPort for a list id by asking the collection factory for that list's items.
 * Dispose releases the factory reference without disposing the factory.
 */
using System;
using System.ComponentModel;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    sealed class ViewPortFactory<TId, TItem> : IDisposable 
        where TItem : class, INotifyPropertyChanged
    {

        internal ViewPortFactory(IItemCollectionFactory<TId, TItem> collectionFactory)
        {
            _collectionFactory = collectionFactory;
        }

        public void Dispose()
        {
            _collectionFactory = null;
        }

        internal ListViewPort<TItem> CreateViewPort(TId listId, int size)
        {
            var items = _collectionFactory.GetItemList(listId);
            // When the factory has no collection for the id, this returns null instead of a
            // viewport, so callers must check for it.
            if (items == null)
            {
                return null;
            }

            return new ListViewPort<TItem>(items, size);
        }

        private IItemCollectionFactory<TId, TItem> _collectionFactory;
    }
}
