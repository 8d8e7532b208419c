/*
 * Keeps one PageHandler per page, creating it on first request with the default filter and items a
 * subclass supplies, and forwards change notifications from the most recently returned handler to
 * OnItemsChange. Each GetPageHandler call re-registers the handler it returns, so the listener
 * follows the page asked for last, and the subclass is told of a switch through
 * OnChangedPageHandler. Filters are chosen by ID from the list given to the constructor. A
 * notification that asks for it also refreshes the display document's window.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer
{
    public abstract class BrowseItemsDocument
    {
        public event OnItemsChangeEventHandler OnItemsChange;
        protected VSCommunicatorLib.DisplayDocument _displayDocument;
        public VSCommunicatorLib.DisplayDocument DisplayDocument
        {
            get { return _displayDocument; }
            set { _displayDocument = value; }
        }

        protected List<Filter> _availableFilters;

        public List<Filter> AvailableFilters
        {
            get { return _availableFilters; }
        }

        /// <summary>
        /// Handlers are found by a linear search over this list; after ResetAllPageHandlers empties
        /// it, the next request for any page builds a new handler.
        /// </summary>
        protected List<PageHandler> _pageHandlerCollection = new List<PageHandler>();

        protected abstract Filter GetDefaultFilter();
        protected abstract ItemsCollection GetDefaultItems();
        
        public BrowseItemsDocument(List<Filter> availableFilters)
        {
            _availableFilters = availableFilters;
        }

        /// <summary>
        /// Only this handler is subscribed to, and it stays subscribed until a different handler is
        /// returned.
        /// </summary>
        protected PageHandler _lastReturnedPageHandler;

        /// <summary>
        /// Matches on page name first; an empty pageSetName accepts the first handler with that
        /// name from any page set, otherwise the set name must match too. With no match a new
        /// handler is appended, so one name requested under two different sets yields two handlers.
        /// </summary>
        public PageHandler GetPageHandler(string pageName, string pageSetName)
        {
            foreach (PageHandler ph in _pageHandlerCollection)
            {
                if (ph.PageName == pageName)
                {
                    if (pageSetName != "")
                    {
                        if (ph.PageSetName == pageSetName)
                            return ReturnAndRegisterPageHandler(ph);
                    }
                    else
                        return ReturnAndRegisterPageHandler(ph);
                }
            }

            Filter defaultFilter = GetDefaultFilter();
            ItemsCollection defaultItems = GetDefaultItems();
            PageHandler newPh = new PageHandler(pageName, pageSetName, defaultFilter, defaultItems);
            _pageHandlerCollection.Add(newPh);
            return ReturnAndRegisterPageHandler(_pageHandlerCollection[_pageHandlerCollection.Count - 1]);
        }

        public void ResetAllPageHandlers()
        {
            _pageHandlerCollection.Clear();
        }

        private PageHandler ReturnAndRegisterPageHandler(PageHandler ph)
        {
            // Returning the same handler again changes nothing; only a switch moves the
            // subscription and calls OnChangedPageHandler. Removing with a freshly built delegate
            // works because delegates compare equal by target and method.
            if (_lastReturnedPageHandler == null || _lastReturnedPageHandler!=ph)
            {
                if (_lastReturnedPageHandler != null)
                {
                    _lastReturnedPageHandler.OnItemsChanged -= new OnItemsChangeEventHandler(_lastReturnedPageHandler_OnItemsChanged);

                }
                _lastReturnedPageHandler = ph;
                _lastReturnedPageHandler.OnItemsChanged += new OnItemsChangeEventHandler(_lastReturnedPageHandler_OnItemsChanged);


                OnChangedPageHandler();
            }
            return ph;
        }

        protected abstract void OnChangedPageHandler();

        /// <summary>
        /// Re-raises the handler's change with this document as sender and the original args; the
        /// window refresh runs only when requested and a display document is set.
        /// </summary>
        void _lastReturnedPageHandler_OnItemsChanged(object sender, OnItemsChangeEventArgs e)
        {
            EventHelper.Fire(OnItemsChange, this, e);
            if (e.RefreshAfter && _displayDocument != null)
            {
                _displayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Every filter whose ID matches is applied to the handler for the given page, which is
        /// created if needed, and then a change without refresh is announced; an unknown ID does
        /// nothing.
        /// </summary>
        public void ApplyFilterByID(string ID, string pageName, string pagesetName)
        {
            foreach (Filter availableFilter in _availableFilters)
            {
                if (availableFilter.ID == ID)
                {
                    GetPageHandler(pageName, pagesetName)
                        .ApplyFilter(availableFilter);
                    EventHelper.Fire(OnItemsChange, this, new OnItemsChangeEventArgs(false));
                }
            }
        }

        /// <summary>
        /// Only handlers that already exist are updated; handlers created later are not touched
        /// here.
        /// </summary>
        public void ChangeSelectionType(SelectionType type)
        {
            foreach (PageHandler ph in _pageHandlerCollection)
            {
                ph.SelectionType = type;
            }
        }

        public void FireOnItemsChange(bool refreshAfter)
        {
            EventHelper.Fire(OnItemsChange, this, new OnItemsChangeEventArgs(refreshAfter));
            if (refreshAfter && _displayDocument != null)
            {
                _displayDocument.Application.Tools.Window.Refresh();
            }
        }
    }

    /// <summary>
    /// Tells listeners whether the display window should be refreshed after the change.
    /// </summary>
    public class OnItemsChangeEventArgs : EventArgs
    {
        private bool _refreshAfter;

        public bool RefreshAfter
        {
            get { return _refreshAfter; }
        }

        public OnItemsChangeEventArgs(bool refreshAfter)
        {
            _refreshAfter = refreshAfter;
        }
    }
}
