/*
 * Scroll button type for the single-list controller. Its name and description are resource format
 * strings filled with the controller's sub-group name in the current culture. The list id control
 * it creates always reports the singleton key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;
using LanriNia.Communicator.PluginBase.Properties;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    /// <summary>
    /// List scroll button type.
    /// </summary>
    /// <typeparam name="TProp">Property container type, inherited directly or indirectly from 
    /// <see cref="ItemListScrollPropertyContainer{TListId}"/>.</typeparam>
    /// <typeparam name="TItem">List item type.</typeparam>
    public class SingleItemListScrollButtonType<TProp, TItem> : ItemListScrollButtonType<TProp, SingletonKey, TItem>
        where TProp : SingleItemListScrollPropertyContainer, new()
        where TItem : class, INotifyPropertyChanged
    {
        /// <summary>
        /// listController must not be null, because its SubGroupName is read while the base
        /// constructor's arguments are built.
        /// </summary>
        public SingleItemListScrollButtonType(IItemListController<SingletonKey, TItem> listController, PluginObjectId id) 
            : base(id, 
                string.Format(CultureInfo.CurrentCulture, PluginBaseRes.SingleItemListScrollButtonTypeName, listController.SubGroupName),
                string.Format(CultureInfo.CurrentCulture, PluginBaseRes.SingleItemListScrollButtonTypeDescription, listController.SubGroupName),
                listController)
        {
        }

        protected override ItemListIdControl<SingletonKey> CreateItemListIdControl()
        {
            // SingleItemListIdControl always returns SingletonKey.Key and ignores any id it is
            // given.
            return new SingleItemListIdControl();
        }
    }
}
