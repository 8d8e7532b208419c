/*
 * Presents an item button type to the plugin host as a list button type, with text and flags from
 * the item type and grouping from the controller. StartEdit and StopEdit are a pair that share one
 * editing user control between them. UpdateButton decides whether a button slot is visible and
 * what it shows. The slot is hidden whenever it is tied to a scroll direction that can currently
 * scroll; otherwise it shows the controller's item at the button's list index, or empty
 * attributes. When the item type asks for a reset, the button's original attributes are cached per
 * button and page name and restored before each update, and the cache is cleared whenever the
 * controller reports a display opening.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    using Properties = System.Collections.Generic.List<LanriNia.Communicator.PluginBase.IProperty>;
    public sealed class ItemListButtonTypeAdapter<TProp, TId, TItem> : IPluginButtonType, IDisposable where TProp : IPropertyContainerWithListId<TId>, new() where TItem : class
    {
        #region Constructors
        public ItemListButtonTypeAdapter(IItemButtonType<TProp, TItem> itemButtonType, IItemListController<TId, TItem> controller, Func<int, IDisplayButton> getButton)
        {
            _itemButtonType = itemButtonType;
            _controller = controller;
            _getButton = getButton;

            // Each display-open notification from the controller clears the attribute cache, so
            // original attributes are captured again afterwards.
            _controller.DisplayOpen += OnPageSetOpen;
        }
        #endregion

        #region IPluginButtonType Members
        public string ID
        {
            get { return _itemButtonType.Id.ToString(); }
        }

        public string Name
        {
            get { return _itemButtonType.Name; }
        }

        public string Description
        {
            get { return _itemButtonType.Description; }
        }

        public int Level
        {
            get { return _itemButtonType.Level; }
        }

        public string GroupName
        {
            get { return _controller.GroupName; }
        }

        public string SubGroupName
        {
            get { return _controller.SubGroupName; }
        }

        public List<string> DefaultCommands
        {
            get { return _itemButtonType.DefaultCommands.Select(a => a.ToString()).ToList(); }
        }

        public bool IsList
        {
            get { return true; }
        }

        public bool Deprecated
        {
            get { return _itemButtonType.Deprecated; }
        }

        /// <summary>
        /// Each call creates a new control and replaces the stored one; when the item type provides
        /// no control this returns null and a later StopEdit returns an empty list.
        /// </summary>
        public ButtonPropertiesUserControl StartEdit(Properties properties)
        {
            _userControl = _itemButtonType.CreateUserControl();
            if (_userControl == null)
                return null;

            var propertyContainer = new TProp();
            propertyContainer.SetProperties(properties);
            _userControl.SetProperties(propertyContainer);

            return _userControl;
        }

        /// <summary>
        /// Returns an empty list when no edit is in progress; otherwise it reads the edited
        /// container, disposes the control and clears the field, so a second call also returns an
        /// empty list.
        /// </summary>
        public Properties StopEdit()
        {
            var propertyList = new Properties();
            if (_userControl == null)
                return propertyList;

            var propertyContainer = _userControl.GetProperties();
            _userControl.Dispose();
            _userControl = null;
            propertyContainer.GetProperties(propertyList);
            return propertyList;
        }

        public void UpdateButton(int buttonId, Properties properties)
        {
            // An unknown button id ends the update without changing anything.
            var button = _getButton(buttonId);
            if (button == null)
                return;

            var propertyContainer = new TProp();
            propertyContainer.SetProperties(properties);

            var buttonIndex = button.ButtonType.ListIndex;
            // For example, if list index 0 is tied to the Up direction and the list can currently
            // scroll up, the button at index 0 is hidden.
            var visible = !IsHiddenByScrollButton(propertyContainer.ListId, buttonIndex);

            // A hidden button gets only Visible set to false; item attributes are combined in only
            // when it is visible.
            ButtonAttributes buttonAttributes = new ButtonAttributes { Visible = visible };
            if (visible)
            {
                var item = _controller.GetItemAtButtonIndex(propertyContainer.ListId, buttonIndex);
                // An empty slot past the end of the list, or a list with no viewport, yields a
                // null item and so gets the empty-slot attributes.
                var itemButtonAttributes = item != null
                                               ? _itemButtonType.GetButtonAttributes(propertyContainer, item)
                                               : _itemButtonType.GetEmptyButtonAttributes(propertyContainer);
                buttonAttributes = ButtonAttributes.Combine(buttonAttributes, itemButtonAttributes);
            }

            // Restoring the cached originals before applying keeps attributes set for a previous
            // item from carrying over to the next one.
            if (_itemButtonType.ButtonAttributesNeedsReset)
                CacheAndRestoreOriginalButtonAttributes(button);

            buttonAttributes.ApplyButtonAttributes(button);
        }

        public void UpdateButtonSetupView(int buttonId, Properties properties)
        {
            var button = _getButton(buttonId);
            if (button == null)
                return;
            var listIndex = button.ButtonType.ListIndex;
            // The setup label uses a one-based position, so list index 2 shows as the type name
            // followed by "[3]".
            button.FixedSetupViewText = string.Format(CultureInfo.CurrentCulture, "{0} [{1}]", _itemButtonType.Name, listIndex + 1);
        }

        public string[] GetTranslatableProperties()
        {
            return _itemButtonType.GetTranslatableProperties().ToArray();
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            // An edit control left open without StopEdit is disposed here.
            if (_userControl != null)
            {
                _userControl.Dispose();
            }
            _getButton = null;
        }
        #endregion

        #region Private functions
        internal void OnPageSetOpen(object sender, EventArgs eventArgs)
        {
            // Internal so tests or the controller side can trigger it; it drops all cached
            // originals.
            _buttonAttributesCache.Clear();
        }

        /// <summary>
        /// Checks both directions and reports hidden as soon as either one can scroll and has this
        /// index associated.
        /// </summary>
        private bool IsHiddenByScrollButton(TId listId, int index)
        {
            foreach (var direction in new[] { ScrollDirection.Up, ScrollDirection.Down })
            {
                var canScroll = CanScroll(listId, direction);
                var isButtonAssociated = _controller.IsIndexAssociated(listId, direction, index);
                if (canScroll && isButtonAssociated)
                    return true;
            }

            return false;
        }

        private bool CanScroll(TId listId, ScrollDirection direction)
        {
            switch (direction)
            {
                case ScrollDirection.Up:
                    return _controller.CanScrollUp(listId);
                case ScrollDirection.Down:
                    return _controller.CanScrollDown(listId);
                // Any other direction is treated as unable to scroll.
                default:
                    return false;
            }
        }

        private void CacheAndRestoreOriginalButtonAttributes(IDisplayButton button)
        {
            // The key pairs button name and page name, so buttons with the same name on different
            // pages are cached separately.
            var cacheKey = Tuple.Create(button.Name, button.Page.Name);
            ButtonAttributes buttonAttributes;
            // The first call for a key only stores a snapshot of the current attributes; later
            // calls reapply that snapshot.
            if (_buttonAttributesCache.TryGetValue(cacheKey, out buttonAttributes))
            {
                buttonAttributes.ApplyButtonAttributes(button);
            }
            else
            {
                _buttonAttributesCache[cacheKey] = new ButtonAttributes(button);
            }
        }
        #endregion

        #region Members
        private readonly Dictionary<Tuple<string, string>, ButtonAttributes> _buttonAttributesCache = new Dictionary<Tuple<string, string>, ButtonAttributes>();

        private readonly IItemButtonType<TProp, TItem> _itemButtonType;
        private readonly IItemListController<TId, TItem> _controller;

        private Func<int, IDisplayButton> _getButton;

        /// <summary>
        /// Holds the control only between StartEdit and StopEdit, and is null otherwise.
        /// </summary>
        private PropertyContainerUserControl<TProp> _userControl;
        #endregion
    }
}
