using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    /// <summary>
    /// This is list view port provider for plugin implementations with two mandatory button types. List scroll button type, that 
    /// create button for page scrolling, and list scroll action.
    /// </summary>
    /// <typeparam name="TItem">List item type.</typeparam>
    public sealed class SingleItemListController<TItem> : IItemListController, IDisposable
        where TItem : class, INotifyPropertyChanged
    {
        /// <param name="plugin">Plugin</param>
        /// <param name="listProvider">Item list provider.</param>
        /// <param name="services">Services provider.</param>
        /// <param name="groupName">Group name.</param>
        /// <param name="subGroupName">Sub group name.</param>
        /// <param name="listScrollButtonTypeId">Id of list scroll button type.</param>
        /// <param name="listScrollActionId">Id of list scroll action.</param>
        /// <param name="listScrollStatusButtonTypeId">Id of list scroll status button type.</param>
        public SingleItemListController(IPlugin plugin,
            Func<IItemCollection<TItem>> listProvider,
            Lazy<IPageServices> services,
            string groupName,
            string subGroupName,
            PluginObjectId listScrollButtonTypeId,
            PluginObjectId listScrollActionId,
            PluginObjectId listScrollStatusButtonTypeId)
        {
            // The scroll button type and action are registered together and before the status
            // button type, both reusing this controller for their names and lists.
            _controller = new ItemListController<SingletonKey, TItem>(plugin,
                new SingleItemCollectionFactory<TItem>(listProvider), services, groupName, subGroupName);

            var scrollButtonType = new SingleItemListScrollButtonType<SingleItemListScrollPropertyContainer, TItem>(_controller, listScrollButtonTypeId);
            var scrollAction = new SingleItemListScrollAction<SingleItemListScrollPropertyContainer, TItem>(_controller, listScrollActionId);
            _controller.RegisterScrollButtonTypeAndAction(scrollButtonType, scrollAction);

            var scrollStatusButtonType = new SingleItemListScrollStatusButtonType<SingleItemListScrollPropertyContainer, TItem>(_controller, listScrollStatusButtonTypeId);
            _controller.RegisterScrollStatusButtonType(scrollStatusButtonType);

        }

        /// <param name="plugin">Plugin</param>
        /// <param name="listProvider">Item list provider.</param>
        /// <param name="services">Services provider.</param>
        /// <param name="groupName">Group name.</param>
        /// <param name="subGroupName">Sub group name.</param>
        /// <param name="listscrollButtonTypeId">List scroll button type id.</param>
        /// <param name="listscrollActionId">List scroll action id.</param>
        /// <param name="listScrollStatusButtonTypeId">Id of list scroll status button type.</param>
        public SingleItemListController(IPlugin plugin,
            IItemCollection<TItem> listProvider,
            Lazy<IPageServices> services,
            string groupName,
            string subGroupName,
            PluginObjectId listscrollButtonTypeId,
            PluginObjectId listscrollActionId,
            PluginObjectId listScrollStatusButtonTypeId)
            : this(plugin, () => listProvider, services, groupName, subGroupName,
                listscrollButtonTypeId, listscrollActionId, listScrollStatusButtonTypeId)
        {
        }

        public string GroupName
        {
            get { return _controller.GroupName; }
        }

        public string SubGroupName
        {
            get { return _controller.SubGroupName; }
        }

        public IEnumerable<IPluginButtonType> ButtonTypes
        {
            get { return _controller.ButtonTypes; }
        }

        public IEnumerable<IPluginCommand> Actions
        {
            get { return _controller.Actions; }
        }

        /// <summary>
        /// List view port.
        /// </summary>
        public ListViewPort<TItem> ViewPort
        {
            // Every member forwards to the inner controller with the single list key.
            get { return _controller.GetViewPort(SingletonKey.Key); }
        }

        /// <summary>
        /// Add action.
        /// </summary>
        /// <typeparam name="TProp">Action property container type.</typeparam>
        /// <param name="action">Action.</param>
        public void AddAction<TProp>(IItemAction<TProp, TItem> action) where TProp : IItemListActionPropertyContainer<SingletonKey>, new()
        {
            _controller.AddAction(action);
        }

        /// <summary>
        /// Adds button type.
        /// </summary>
        /// <typeparam name="TProp">Button type property container type</typeparam>
        /// <param name="buttonType">Button type.</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "Generic constraint.")]
        public void AddButtonType<TProp>(IItemButtonType<TProp, TItem> buttonType) where TProp : IPropertyContainerWithListId<SingletonKey>, new()
        {
            _controller.AddButtonType(buttonType);
        }

        public TItem GetItemAtButtonIndex(int index)
        {
            return _controller.GetItemAtButtonIndex(SingletonKey.Key, index);
        }

        public bool CanScrollUp()
        {
            return _controller.CanScrollUp(SingletonKey.Key);
        }

        public bool CanScrollDown()
        {
            return _controller.CanScrollDown(SingletonKey.Key);
        }

        public void ScrollPageUp()
        {
            _controller.ScrollPageUp(SingletonKey.Key);
        }

        public void ScrollPageDown()
        {
            _controller.ScrollPageDown(SingletonKey.Key);
        }

        public bool IsListButtonType(string buttonTypeId)
        {
            return _controller.IsListButtonType(buttonTypeId);
        }

        /// <summary>
        /// Disposing the inner controller also reaches the view ports and their collections.
        /// </summary>
        public void Dispose()
        {
            _controller.Dispose();
        }

        #region Fields
        private readonly ItemListControllerInternal<SingletonKey, TItem> _controller;
        #endregion
    }
}
