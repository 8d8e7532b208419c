// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface INavigationHandler
    {
        void GoToPage(string pageName);
    }

    /// <summary>
    /// Moves the document between pages and page sets, with a history of each, and keeps the
    /// popups that are open. A page that the display does not have, or a page set file, is only
    /// noted: loading a page set is the host's work.
    /// </summary>
    public class NavigationHandler : INavigationHandler
    {
        private readonly Stack<string> _pageBack = new Stack<string>();
        private readonly Stack<string> _pageForward = new Stack<string>();
        private readonly Stack<string> _displayBack = new Stack<string>();
        private readonly Stack<string> _displayForward = new Stack<string>();
        private readonly Dictionary<int, string> _globalPopups = new Dictionary<int, string>();
        private readonly Stack<string> _popupPages = new Stack<string>();
        private int _lastPopupId;

        /// <summary>The document this handler moves; set by the document.</summary>
        public DisplayDocument Document { get; set; }

        /// <summary>The popup page that is open on top of the active page, or null.</summary>
        public string OpenPopupPageName { get { return _popupPages.Count > 0 ? _popupPages.Peek() : null; } }

        public void GoToPage(string pageName)
        {
            string current = ActivePageName;
            if (SetActivePage(pageName) && current != null)
            {
                _pageBack.Push(current);
                _pageForward.Clear();
            }
        }

        /// <summary>Goes to the page without adding it to the history.</summary>
        public void GoToPageTemp(string pageName)
        {
            SetActivePage(pageName);
        }

        public void GoBack()
        {
            if (_pageBack.Count > 0)
            {
                string current = ActivePageName;
                if (SetActivePage(_pageBack.Pop()) && current != null) _pageForward.Push(current);
            }
        }

        public void GoForward()
        {
            if (_pageForward.Count > 0)
            {
                string current = ActivePageName;
                if (SetActivePage(_pageForward.Pop()) && current != null) _pageBack.Push(current);
            }
        }

        public void GoToDisplay(string path)
        {
            if (Document == null) return;
            if (Document.FileName != null) _displayBack.Push(Document.FileName);
            _displayForward.Clear();
            Document.FileName = path;
        }

        public bool CanGoBackDisplay()
        {
            return _displayBack.Count > 0;
        }

        public bool CanGoForwardDisplay()
        {
            return _displayForward.Count > 0;
        }

        public void GoBackDisplay()
        {
            if (Document == null || _displayBack.Count == 0) return;
            _displayForward.Push(Document.FileName);
            Document.FileName = _displayBack.Pop();
        }

        public void GoForwardDisplay()
        {
            if (Document == null || _displayForward.Count == 0) return;
            _displayBack.Push(Document.FileName);
            Document.FileName = _displayForward.Pop();
        }

        /// <summary>Goes to the active user's home page set.</summary>
        public void GoHome()
        {
            if (Document != null) GoToDisplay(Document.Application.ActiveUser.UserOptions.GeneralOptions.UserHome);
        }

        /// <summary>Goes to the home page of the named content context of the active user.</summary>
        public void GoHomeByContentContext(string contextName)
        {
            if (Document == null) return;
            var context = Document.Application.ActiveUser.UserOptions.ContentContextCollection.GetByName(contextName);
            if (context != null) GoToDisplay(context.GetHomePageReference());
        }

        /// <summary>Opens a popup page set over everything and returns its id.</summary>
        public int OpenGlobalPopup(string popupFile, bool modal)
        {
            _globalPopups[++_lastPopupId] = popupFile;
            return _lastPopupId;
        }

        public void CloseGlobalPopup(int popupId)
        {
            _globalPopups.Remove(popupId);
        }

        public bool IsGlobalPopupOpen(int popupId)
        {
            return _globalPopups.ContainsKey(popupId);
        }

        public void OpenPopupPage(string pageName)
        {
            _popupPages.Push(pageName);
        }

        public void OpenPopupPage2(string pageName, bool runScript)
        {
            _popupPages.Push(pageName);
        }

        public void OpenPopupPageTemp2(string pageName, bool runScript)
        {
            _popupPages.Push(pageName);
        }

        public bool CanClosePopup()
        {
            return _popupPages.Count > 0;
        }

        public void ClosePopup()
        {
            if (_popupPages.Count > 0) _popupPages.Pop();
        }

        private string ActivePageName
        {
            get { return Document != null && Document.Display.ActivePage != null ? Document.Display.ActivePage.Name : null; }
        }

        private bool SetActivePage(string pageName)
        {
            if (Document == null) return false;
            var page = Document.Display.Pages.GetByName(pageName);
            if (page == null) return false;
            Document.Display.ActivePage = page;
            return true;
        }
    }
}
