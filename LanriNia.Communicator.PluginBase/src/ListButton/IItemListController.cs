using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    /// <summary>
    /// The non-generic base lets callers hold controllers with different TId and TItem types in one
    /// sequence. It answers palette placement and whether a button type belongs to the list.
    /// </summary>
    public interface IItemListController
    {
        /// <summary>
        /// Returns the name of the group to be used in the button type palette and of actions.
        /// </summary>
        string GroupName { get; }

        /// <summary>
        /// Returns the name of the sub group to be used in the button type palette and of actions.
        /// </summary>
        string SubGroupName { get; }

        /// <summary>
        /// Returns all button types handled by this list.
        /// </summary>
        IEnumerable<IPluginButtonType> ButtonTypes { get; }

        /// <summary>
        /// Returns all commands that are scoped to this list, e.g. actions.
        /// </summary>
        IEnumerable<IPluginCommand> Actions { get; }

        /// <summary>
        /// Returns true if <paramref name="buttonTypeId"/> corresponds to a button type handled by this list.
        /// </summary>
        /// <param name="buttonTypeId">Id of a button type.</param>
        bool IsListButtonType(string buttonTypeId);
    }

    /// <summary>
    /// Controller for scrollable button type lists.
    /// </summary>
    /// <typeparam name="TId">Identifier type for different lists.</typeparam>
    /// <typeparam name="TItem">The type of objects the list manages.</typeparam>
    public interface IItemListController<in TId, out TItem> : IItemListController
    {
        /// <summary>
        /// Notifies when display is opened.
        /// </summary>
        event EventHandler<EventArgs> DisplayOpen;

        /// <summary>
        /// Returns the item of <paramref name="listId"/> at the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="listId">The list id.</param>
        /// <param name="index">Index of the item to return.</param>
        TItem GetItemAtButtonIndex(TId listId, int index);

        /// <summary>
        /// Returns true if it is possible to scroll up one page in a list.
        /// </summary>
        /// <param name="listId">The list id.</param>
        bool CanScrollUp(TId listId);

        /// <summary>
        /// Returns true if it is possible to scroll down one page in a list.
        /// </summary>
        /// <param name="listId">The list id.</param>
        bool CanScrollDown(TId listId);

        /// <summary>
        /// Scroll one page up in the specified list.
        /// </summary>
        /// <param name="listId">The list id.</param>
        void ScrollPageUp(TId listId);

        /// <summary>
        /// Scroll one page down in the specified list.
        /// </summary>
        /// <param name="listId">The list id.</param>
        void ScrollPageDown(TId listId);

        /// <summary>
        /// Returns the number of scroll pages in the specified list.
        /// </summary>
        /// <param name="listId">The list id.</param>
        int GetScrollPageCount(TId listId);

        /// <summary>
        /// Returns the current scroll page of the specified list.
        /// </summary>
        /// <param name="listId">The list id.</param>
        int GetScrollPageCurrent(TId listId);

        /// <summary>
        /// Calculates the page number of the item index assuming  <see cref="ItemListScrollPropertyContainer{TId}.AssociatedButtonIndex"/> is set to 0.
        /// </summary>
        /// <param name="listId">The list id.</param>
        /// <param name="itemIndex">The item index.</param>
        /// <returns>The page number of the specified item index.</returns>
        int GetPageIndexOfItemIndex(TId listId, int itemIndex);

        /// <summary>
        /// Set specified list to a certain page.
        /// </summary>
        /// <param name="listId">The list id of the list to set current scroll page in.</param>
        /// <param name="pageIndex">The page to set.</param>
        void ScrollToPage(TId listId, int pageIndex);

        /// <summary>
        /// Returns true if the item at <paramref name="index"/> position in the scroll page is associated with the specified <paramref name="direction"/> and <paramref name="index"/> in the item collection.
        /// 
        /// Associated meaning that the index should show when the specified <paramref name="listId"/> is scrolled to show a page with this item at the specified index.
        /// </summary>
        /// <param name="listId">The list id of the list to check association for its items.</param>
        /// <param name="direction">The direction in the scroll list.</param>
        /// <param name="index">The index of the item button to check in the specified <paramref name="listId"/>.</param>
        bool IsIndexAssociated(TId listId, ScrollDirection direction, int index);
    }
}
