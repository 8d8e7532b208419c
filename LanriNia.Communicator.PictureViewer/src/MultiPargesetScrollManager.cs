/*
 * Keeps one ScrollManager per page and page set: the page is the display's active page name and
 * the page set is the display document's file name. Each scroll call goes through
 * GetCurrentScrollManager, which looks the manager up again only after ResetAfterPageChange and
 * otherwise reuses the cached one. SetSizeOfAll updates every stored manager, not only the current
 * one.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer
{
    public class MultiPargesetScrollManager
    {
        private List<ScrollManager> _pageScrollManagers = new List<ScrollManager>();
        private ScrollManager _currentScrollManager = null;
        /// <summary>
        /// Starts as true so that the first lookup matches against the active page.
        /// ResetAfterPageChange sets it again.
        /// </summary>
        private bool _wasPageClose = true;

        public void SetSizeOfAll(string id, int size)
        {
            foreach (ScrollManager s in _pageScrollManagers)
            {
                s.SetSizeOfAll(id, size);
            }
        }

        public bool SetScrolling(ScrollType scrollType, int custom, int uiListSize, string id, DisplayDocument dispDoc)
        {
            return GetCurrentScrollManager(dispDoc).SetScrolling(scrollType, custom, uiListSize, id);
        }

        public int GetScrollLevel(string id, DisplayDocument dispDoc)
        {
            return GetCurrentScrollManager(dispDoc).GetScrollLevel(id);
        }

        public void ResetAfterPageChange()
        {
            _wasPageClose = true;
        }
        public void ResetAll()
        {
            _pageScrollManagers.Clear();
            // After this call, the next lookup always creates a new manager for whatever page is
            // active then, whether or not a page change was flagged.
            _currentScrollManager = null;
        }

        public ScrollInfo GetScrollInfo(string id, DisplayDocument dispDoc)
        {
            return GetCurrentScrollManager(dispDoc).GetScrollInfo(id);
        }

        /// <summary>
        /// After a page change, takes the stored manager whose page and page set names both match;
        /// if several match, the last one in the list wins. When none matches, a new manager for
        /// the active page is created and stored, so every page gets its own manager the first time
        /// it is used.
        /// </summary>
        private ScrollManager GetCurrentScrollManager(DisplayDocument dispDoc)
        {
            if (_wasPageClose)
            {
                _wasPageClose = false;
                _currentScrollManager = null;
                string pageName = GetPageName(dispDoc);
                string pageSetName = GetPageSetName(dispDoc);
                foreach (ScrollManager s in _pageScrollManagers)
                {
                    if (s.PageName == pageName &&
                        s.PageSetName == pageSetName)
                    {
                        _currentScrollManager = s;
                    }
                }
            }

            if (_currentScrollManager == null)
            {
                _currentScrollManager = new ScrollManager();
                _currentScrollManager.PageName = GetPageName(dispDoc);
                _currentScrollManager.PageSetName = GetPageSetName(dispDoc);
                _pageScrollManagers.Add(_currentScrollManager);
            }
            return _currentScrollManager;
        }

        private string GetPageSetName(DisplayDocument dispDoc)
        {
            return dispDoc.FileName;
        }

        private string GetPageName(DisplayDocument dispDoc)
        {
            return dispDoc.Display.ActivePage.Name;
        }

        internal void AssertVisibility(string id, int visibleIndex, bool asHighAsPossible, DisplayDocument dispDoc)
        {
            ScrollManager sc = GetCurrentScrollManager(dispDoc);
            sc.AssertVisibility(id, visibleIndex, asHighAsPossible);
        }
    }
}
