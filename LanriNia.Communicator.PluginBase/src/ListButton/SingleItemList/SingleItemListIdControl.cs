using LanriNia.Communicator.PluginBase.ListButton.Scrolling;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    /// <summary>
    /// Positions management for list item buttons, for SingleItemList controller.
    /// </summary>
    class SingleItemListIdControl : ItemListIdControl<SingletonKey>
    {
        /// <summary>
        /// There is only one list, so the id is fixed and setting it has no effect.
        /// </summary>
        public override SingletonKey GetListId()
        {
            return SingletonKey.Key;
        }

        public override void SetListId(SingletonKey listId)
        {
        }
    }
}
