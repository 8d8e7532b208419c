using System.ComponentModel;
using System.Globalization;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;
using LanriNia.Communicator.PluginBase.Properties;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    /// <summary>
    /// Default page scroll action.
    /// </summary>
    /// <typeparam name="TProp">Container with property type of scroll action.</typeparam>
    /// <typeparam name="TItem">List item type.</typeparam>
    public class SingleItemListScrollAction<TProp, TItem> : ItemListScrollAction<TProp, SingletonKey, TItem>
        where TProp : SingleItemListScrollPropertyContainer, new()
    {
        /// <param name="listController">List view port provides list view ports and collection indices.</param>
        /// <param name="id">Action id.</param>
        public SingleItemListScrollAction(IItemListController<SingletonKey, TItem> listController, PluginObjectId id) :
            base(listController, id,
                string.Format(CultureInfo.CurrentCulture, PluginBaseRes.SingleItemListScrollActionName, listController.SubGroupName),
                string.Format(CultureInfo.CurrentCulture, PluginBaseRes.SingleItemListScrollActionDescription, listController.SubGroupName),
                listController.GroupName, listController.SubGroupName)
        {
        }
    }
}
