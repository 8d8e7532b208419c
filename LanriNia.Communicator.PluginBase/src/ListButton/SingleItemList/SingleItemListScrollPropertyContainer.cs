using System.Collections.Generic;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    /// <summary>
    /// Base property container for <see cref="SingleItemListScrollAction{TProp, TItem}"/>
    /// and <see cref="SingleItemListScrollButtonType{TProp, TItem}"/>.
    /// </summary>
    public class SingleItemListScrollPropertyContainer : ItemListScrollPropertyContainer<SingletonKey>
    {
        /// <summary>
        /// The list id is set to the one key whatever the properties hold.
        /// </summary>
        protected override void SetListId(List<IProperty> properties)
        {
            ListId = SingletonKey.Key;
        }

        /// <summary>
        /// Writes no list id property, since a single list has no id to store.
        /// </summary>
        protected override void GetListId(List<IProperty> properties)
        {
        }
    }
}
