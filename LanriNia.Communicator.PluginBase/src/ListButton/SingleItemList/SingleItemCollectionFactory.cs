/*
 * Returns the collection produced by the supplied delegate and ignores the singleton key. The
 * delegate runs on every request, so each call may return a different collection.
 */
using System;
using System.ComponentModel;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    public class SingleItemCollectionFactory<TItem> : IItemCollectionFactory<SingletonKey, TItem>
        where TItem : INotifyPropertyChanged
    {
        public SingleItemCollectionFactory(Func<IItemCollection<TItem>> getItemList)
        {
            _getItemList = getItemList;
        }

        public IItemCollection<TItem> GetItemList(SingletonKey listId)
        {
            return _getItemList();
        }

        private readonly Func<IItemCollection<TItem>> _getItemList;
    }
}
