/*
 * Scroll status button type for the single-list controller. Its name and description are resource
 * format strings filled with the controller's sub-group name in the current culture. TProp only
 * needs to carry a singleton list id, which is looser than the scroll button type's constraint.
 */
using System.Globalization;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;
using LanriNia.Communicator.PluginBase.Properties;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    public class SingleItemListScrollStatusButtonType<TProp, TItem> : ItemListScrollStatusButtonType<TProp, SingletonKey, TItem>
        where TProp : IPropertyContainerWithListId<SingletonKey>, new()
    {
        public SingleItemListScrollStatusButtonType(IItemListController<SingletonKey, TItem> listController, PluginObjectId id) 
            : base(id,
                string.Format(CultureInfo.CurrentCulture, PluginBaseRes.SingleItemListScrollStatusButtonTypeName, listController.SubGroupName),
                string.Format(CultureInfo.CurrentCulture, PluginBaseRes.SingleItemListScrollStatusButtonTypeDescription, listController.SubGroupName),
                listController)
        {
        }
    }
}
