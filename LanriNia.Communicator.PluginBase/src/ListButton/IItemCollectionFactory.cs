/*
 * Maps a list id to the observable collection of items behind that list.
 */
using System.ComponentModel;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    public interface IItemCollectionFactory<in TId, TItem> where TItem : INotifyPropertyChanged
    {
        IItemCollection<TItem> GetItemList(TId listId);
    }
}
