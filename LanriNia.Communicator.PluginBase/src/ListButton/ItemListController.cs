/*
 * Coordinates item lists with the plugin's buttons, keeping one list viewport per list id. Each
 * viewport is created on first request and sized to the highest list index across the registered
 * button types, plus one. The controller wraps item actions and button types in adapters and
 * registers them, together with scroll and scroll-status button types, with the plugin. On a
 * plugin page opening it resizes every viewport and re-reads which active-page buttons are tied to
 * scroll directions. A plugin display opening is relayed through its own DisplayOpen event. Any
 * viewport view change refreshes every registered button type. Query and scroll methods return
 * neutral values or do nothing when no viewport can be made for a list id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    /// <summary>
    /// Public sealed entry point whose only job is to expose the base type's internal constructor.
    /// </summary>
    public sealed class ItemListController<TId, TItem> : ItemListControllerInternal<TId, TItem>
        where TItem : class, INotifyPropertyChanged
    {
        public ItemListController(IPlugin plugin, IItemCollectionFactory<TId, TItem> listFactory, Lazy<IPageServices> services, string groupName, string subGroupName)
            : base(plugin, listFactory, services, groupName, subGroupName)
        {
        }
    }

    public class ItemListControllerInternal<TId, TItem> : IItemListController<TId, TItem>, IItemListController, IDisposable
        where TItem : class, INotifyPropertyChanged
    {
        public event EventHandler<EventArgs> DisplayOpen;

        #region Constructors
        internal ItemListControllerInternal(IPlugin plugin, IItemCollectionFactory<TId, TItem> listFactory, Lazy<IPageServices> services, string groupName, string subGroupName)
        {
            _plugin = plugin;
            _services = services;
            _viewPortFactory = new ViewPortFactory<TId, TItem>(listFactory);
            SubGroupName = subGroupName;
            GroupName = groupName;

            // Both subscriptions are removed again in Dispose(true).
            _plugin.PageOpen += OnPageOpen;
            _plugin.DisplayOpen += OnDisplayOpen;
        }
        #endregion

        public string GroupName
        {
            get;
            private set;
        }

        public string SubGroupName
        {
            get;
            private set;
        }

        public IEnumerable<IPluginButtonType> ButtonTypes
        {
            get { return _buttonTypes; }
        }

        public IEnumerable<IPluginCommand> Actions
        {
            get { return _actions; }
        }

        public ListViewPort<TItem> GetViewPort(TId listId)
        {
            if (_viewPorts.ContainsKey(listId))
                return _viewPorts[listId];

            // For example, if the highest list index used by any button type is 4, the new
            // viewport is sized for 5 buttons.
            var buttonsCount = GetHighestListIndex() + 1;
            var viewport = _viewPortFactory.CreateViewPort(listId, buttonsCount);
            // A null viewport is not cached, so later calls for the same id try the factory again.
            if (viewport == null)
                return null;

            // This uses the associations last computed on page open, which stay empty until the
            // first PageOpen.
            AssociateButtonsForViewport(viewport);

            // We are only interested in view changes, not content changes, as this is threaded there
            // was some headache in getting that.
            viewport.ViewChanged += OnViewPortChanged;
            _viewPorts[listId] = viewport;
            return viewport;
        }

        public void AddAction<TProp>(IItemAction<TProp, TItem> action) where TProp : IItemListActionPropertyContainer<TId>, new()
        {
            // The pressed-button lookup is passed as a delegate so page services are only resolved
            // when the command executes.
            var actionAdapter = new ItemListActionAdapter<TProp, TId, TItem>(action, this, GetPressedButton);
            _actions.Add(actionAdapter);
            _plugin.Commands.Add(actionAdapter);
        }

        public void AddButtonType<TProp>(IItemButtonType<TProp, TItem> buttonType) where TProp : IPropertyContainerWithListId<TId>, new()
        {
            var buttonTypeAdapter = new ItemListButtonTypeAdapter<TProp, TId, TItem>(buttonType, this, GetButtonFromId);
            _buttonTypes.Add(buttonTypeAdapter);
            _plugin.ButtonTypes.Add(buttonTypeAdapter);
        }

        public void RegisterScrollButtonTypeAndAction<TProp>(ItemListScrollButtonType<TProp, TId, TItem> buttonType, ItemListScrollAction<TProp, TId, TItem> action) where TProp : ItemListScrollPropertyContainer<TId>, new()
        {
            // The id list is kept free of duplicates, but the button type and action are still
            // added to the plugin on every call.
            var pluginObjectId = new PluginObjectId(buttonType.ID);
            if (!_scrollButtonTypes.Contains(pluginObjectId))
                _scrollButtonTypes.Add(pluginObjectId);

            buttonType.Plugin = _plugin;
            _plugin.ButtonTypes.Add(buttonType);
            _plugin.Commands.Add(action);
        }

        public void RegisterScrollStatusButtonType<TProp>(ItemListScrollStatusButtonType<TProp, TId, TItem> buttonType)
            where TProp : IPropertyContainerWithListId<TId>, new()
        {
            // Only one status button type is remembered for refreshing; a later call replaces this
            // reference.
            _scrollStatusButtonType = buttonType;

            buttonType.Plugin = _plugin;
            _plugin.ButtonTypes.Add(buttonType);
        }

        /// <summary>
        /// Handlers are removed before disposal; afterwards GetViewPort builds new viewports on
        /// demand.
        /// </summary>
        public void ClearViewports()
        {
            foreach (var viewport in _viewPorts.Values)
            {
                viewport.ViewChanged -= OnViewPortChanged;
                viewport.Dispose();
            }

            _viewPorts.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public TItem GetItemAtButtonIndex(TId listId, int index)
        {
            var viewPort = GetViewPort(listId);
            // Returns null when no viewport can be made for the list id.
            return viewPort != null ? viewPort[index] : null;
        }

        public bool CanScrollUp(TId listId)
        {
            var viewPort = GetViewPort(listId);
            return viewPort != null && viewPort.CanScrollUp();
        }

        public bool CanScrollDown(TId listId)
        {
            var viewPort = GetViewPort(listId);
            return viewPort != null && viewPort.CanScrollDown();
        }

        public void ScrollPageUp(TId listId)
        {
            var viewPort = GetViewPort(listId);
            if (viewPort != null)
                viewPort.ScrollPageUp();
        }

        public void ScrollPageDown(TId listId)
        {
            var viewPort = GetViewPort(listId);
            if (viewPort != null)
                viewPort.ScrollPageDown();
        }

        public int GetScrollPageCount(TId listId)
        {
            var viewPort = GetViewPort(listId);
            return viewPort != null ? viewPort.ScrollPageCount : 0;
        }

        public int GetScrollPageCurrent(TId listId)
        {
            var viewPort = GetViewPort(listId);
            return viewPort != null ? viewPort.ScrollPageCurrent : 0;
        }

        public int GetPageIndexOfItemIndex(TId listId, int itemIndex)
        {
            var viewPort = GetViewPort(listId);
            return viewPort != null ? viewPort.GetPageIndexOfItemIndex(itemIndex) : 0;
        }

        public void ScrollToPage(TId listId, int pageIndex)
        {
            var viewPort = GetViewPort(listId);
            if (viewPort != null)
                viewPort.ScrollToPage(pageIndex);
        }

        public bool IsIndexAssociated(TId listId, ScrollDirection direction, int index)
        {
            var viewPort = GetViewPort(listId);
            // True only if the viewport exists and the index is registered for that scroll
            // direction.
            return viewPort != null && viewPort.GetAssociatedIndexes(direction).Contains(index);
        }

        public bool IsListButtonType(string buttonTypeId)
        {
            return ButtonTypes.Any(a => a.ID == buttonTypeId);
        }

        public void OnPageOpen(object sender, EventArgs args)
        {
            // Calculate the button count, in IListController<T> it is called buttonCount, but it is used as highestListIndex
            var buttonsCount = GetHighestListIndex() + 1;
            foreach (var viewport in _viewPorts.Values)
            {
                // Update the view
                viewport.ButtonsCount = buttonsCount;
                // Scroll step equals view size, so one scroll moves by a whole page.
                viewport.ScrollStep = buttonsCount;
                viewport.ViewSize = buttonsCount;
            }
            // Recomputes the scroll associations from the active page and then reapplies them to
            // every existing viewport.
            AssociateButtons();
        }

        public void OnDisplayOpen(object sender, EventArgs args)
        {
            if (DisplayOpen != null)
            {
                DisplayOpen(this, EventArgs.Empty);
            }
        }
        #region IDisposable

        /// <summary>
        /// Only disposes the page services if they were already created, so disposal does not
        /// create them just to dispose them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _plugin.DisplayOpen -= OnDisplayOpen;
                _plugin.PageOpen -= OnPageOpen;

                if (_services.IsValueCreated)
                    _services.Value.Dispose();

                ClearViewports();
                // The plugin reference is dropped after all handlers have been removed.
                _plugin = null;
            }
        }
        #endregion

        private IDisplayButton GetButtonFromId(int id)
        {
            return _services.Value.GetButtonFromId(id);
        }

        private IDisplayButton GetPressedButton()
        {
            return _services.Value.GetPressedButton();
        }

        private void OnViewPortChanged(object sender, EventArgs e)
        {
            RefreshButtons();
        }

        /// <summary>
        /// Refreshes regular list types, then scroll types by their id text, then the status type
        /// if one was registered, so every button that shows a view or its scroll state gets
        /// redrawn.
        /// </summary>
        private void RefreshButtons()
        {
            foreach (var buttonType in _buttonTypes)
            {
                _services.Value.RefreshButtonType(buttonType.ID);
            }

            foreach (var scrollButtonType in _scrollButtonTypes)
            {
                _services.Value.RefreshButtonType(scrollButtonType.ToString());
            }

            if (_scrollStatusButtonType != null)
                _services.Value.RefreshButtonType(_scrollStatusButtonType.ID);
        }

        private int GetHighestListIndex()
        {
            // Takes the maximum over all button types, for example 5 when the types report 2 and
            // 5; with no button types it returns 0, which gives a single-button viewport.
            return _buttonTypes.Any() ? _buttonTypes.Select(a => _services.Value.GetHighestIndexOfButtonType(a.ID)).Max() : 0;
        }

        private void AssociateButtons()
        {
            UpdateAssociatedButtonIndexes();
            foreach (var kvp in _viewPorts)
            {
                AssociateButtonsForViewport(kvp.Value);
            }
        }

        private void UpdateAssociatedButtonIndexes()
        {
            // Buttons that carry no associated index are dropped, leaving one direction and index
            // pair for each scroll-linked button on the active page.
            _associatedButtonIndexes = _services.Value.GetActivePageButtons()
                                                .Select(GetAssociatedButtonIndex)
                                                .Where(associatedIndex => associatedIndex != null)
                                                .ToList();
        }

        private void AssociateButtonsForViewport(ListViewPort<TItem> viewport)
        {
            viewport.ClearAssociateButtonIndexes();
            foreach (var index in _associatedButtonIndexes)
            {
                viewport.AssociateButtonIndex(index.Item1, index.Item2);
            }
        }

        private Tuple<ScrollDirection, int> GetAssociatedButtonIndex(IDisplayButton button)
        {
            var properties = _services.Value.GetButtonProperties(button);
            var direction = properties.GetScrollDirection();
            var index = properties.GetAssociatedButtonIndex();
            // A button without an associated index yields null, which the caller filters out.
            return index.HasValue ? Tuple.Create(direction, index.Value) : null;
        }

        #region Members
        private readonly ViewPortFactory<TId, TItem> _viewPortFactory;
        private readonly Lazy<IPageServices> _services; // Lazy because of DesignerControl rules

        private readonly List<IPluginButtonType> _buttonTypes = new List<IPluginButtonType>();
        private readonly List<IPluginCommand> _actions = new List<IPluginCommand>();

        // List of the button types used to scroll list this type, but may be a different one
        private readonly List<PluginObjectId> _scrollButtonTypes = new List<PluginObjectId>();
        private IPluginButtonType _scrollStatusButtonType;

        private readonly Dictionary<TId, ListViewPort<TItem>> _viewPorts = new Dictionary<TId, ListViewPort<TItem>>();
        /// <summary>
        /// Starts empty and is replaced as a whole list on each page open.
        /// </summary>
        private IEnumerable<Tuple<ScrollDirection, int>> _associatedButtonIndexes = Enumerable.Empty<Tuple<ScrollDirection, int>>();

        /// <summary>
        /// Not readonly because Dispose clears it.
        /// </summary>
        private IPlugin _plugin;
        #endregion
    }
}
