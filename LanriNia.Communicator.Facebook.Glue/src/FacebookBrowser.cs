/*
 * Drives an embedded browser window over Facebook's mobile site and signs users in through the
 * Facebook SDK. SetUrl picks the page and Start opens an OpenWebBrowserForm on it. Each finished
 * page load comes back through OnDocumentCompleted, which reports the page type to the
 * IFacebookDocument and, on the friends page, collects the pending requests. SelectRequest,
 * ConfirmOrIgnoreHighlightedRequest and GetHighlightedUid then step through and act on those
 * requests by index. ToggleFriend and the login helpers click elements found in the live DOM.
 * Initialize must run before Start, since it creates the resize timer that Start hooks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Glue.Forms;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal class FacebookBrowser : IFacebookBrowser
    {
        private OpenWebBrowserForm _browser = null;
        private FacebookWinformBrowser _setupBrowser = null;
        /// <summary>
        /// _requests and _requestStyles are parallel lists: the entry at each index is a request
        /// container and the Style it had before any highlight, so a highlight can be undone. Both
        /// stay null until a friends page has been scanned.
        /// </summary>
        private List<HtmlElement> _requests = null;
        private List<string> _requestStyles = null;
        /// <summary>
        /// Index into _requests of the highlighted request; -1 means none is highlighted yet.
        /// </summary>
        private int _currentIndex = -1;
        private IFacebookDocument _document = null;
        private bool _browserOpen = false;
        /// <summary>
        /// Set by SetUrl and not cleared by Stop, so a later Start reopens the same page unless
        /// SetUrl is called again.
        /// </summary>
        private string _url = null;
        private string _currentUserId = string.Empty;
        private Timer _browserResizeTimer;

        public void Initialize(IFacebookDocument document)
        {
            _document = document;
            // The 500 ms interval is the delay between the latest StartResizeTimer call and the
            // form's resize handler running.
            _browserResizeTimer = new Timer() { Interval = 500 };
        }

        public void SetUrl(UrlType type, String extraData)
        {
            if (type == UrlType.FriendRequestsDialog)
                _url = "https://m.facebook.com/friends/";
            else if (type == UrlType.AddFriendDialog)
                _url = string.Format("https://m.facebook.com/profile.php?id={0}", extraData);
            else if (type == UrlType.RemoveFriendDialog)
                _url = string.Format("https://m.facebook.com/removefriend.php?friend_id={0}", extraData);
            else
                _url = extraData;
        }

        public void Start(Rectangle bound, Boolean placeOnButton, String currentUserId)
        {
            _currentUserId = currentUserId;

            // Null here only when SetUrl was never called, or was given a null extraData for a
            // type that uses it as the URL.
            if (_url == null)
                _url = "https://facebook.com";

            // OnDocumentCompleted is passed in as the load callback, so page detection runs on
            // each load in this form.
            _browser = new OpenWebBrowserForm(bound, _document, _url, OnDocumentCompleted, placeOnButton, currentUserId);
            // Each Start adds a handler to the shared timer, and Stop removes it again.
            _browserResizeTimer.Tick += _browser.OnWindowResize;
            _browser.Show();

            _browserOpen = true;
        }

        public void Stop()
        {
            if (_browser != null)
            {
                _browserResizeTimer.Tick -= _browser.OnWindowResize;
                _browser.Close();
            }

            // Clearing _requests makes the next SelectRequest rescan the page.
            _browser = null;
            _requests = null;
            _currentIndex = -1;
            _browserOpen = false;
        }

        public bool Active()
        {
            return _browserOpen;
        }

        public void ChooseForm(string elementName)
        {
            // _browser is dereferenced without a check, so Start must have run first.
            var document = _browser.HtmlDocument;
            if (document == null)
                return;

            var element = document.GetElementById(elementName);
            if (element != null)
                element.Focus();
        }

        public void SelectRequest()
        {
            if (_requests == null)
            {
                // No earlier scan found requests, so scan now and return quietly if the page still
                // has none.
                var success = FindFriendRequestsOnPage();
                if (!success)
                    return;
            }

            var previousIndex = _currentIndex;
            // Puts back the style saved before highlighting, so only one request is shaded at a
            // time.
            if (previousIndex != -1 && _requests != null)
                _requests[previousIndex].Style = _requestStyles[previousIndex];

            // Wraps around: with three requests and index 2, the index becomes 3 and is reset to
            // 0. From -1 it moves to the first request.
            _currentIndex = _currentIndex + 1;
            if (_requests != null && _currentIndex >= _requests.Count)
                _currentIndex = 0;

            HighlightElementAtIndex(_currentIndex);
        }

        public void ConfirmOrIgnoreHighlightedRequest(Boolean confirm)
        {
            if (_requests == null)
                return;

            // An index outside the list yields null, so nothing is clicked.
            var currentRequest = (_currentIndex >= 0 && _currentIndex < _requests.Count) ? _requests[_currentIndex] : null;

            if (currentRequest == null)
                return;

            var nameOfButtonToPush = confirm ? "confirm_button" : "hide_button";

            var inputList = currentRequest.GetElementsByTagName("INPUT");
            var pushMe = inputList.Cast<HtmlElement>().FirstOrDefault(elem => elem.Name == nameOfButtonToPush);

            if (pushMe == null)
                return;

            // The friends list is expired only after a button was actually clicked.
            pushMe.InvokeMember("click");
            _document.ExpireFriendsList(_currentUserId);
        }

        public void ToggleFriend(Boolean remove)
        {
            if (remove)
            {
                // The removal confirmation is matched by name="confirm"; the list is expired only
                // if such an input existed.
                var success = Click("input", "name", "confirm");
                if (success)
                    _document.ExpireFriendsList(_currentUserId);
            }

            // Only when adding: clicks Add Friend if a profile page is shown.
            var url = _browser.GetCurrentUrl();
            // Reads the browser's current address rather than _url, and accepts both the http and
            // https forms of the profile URL.
            if (!remove && (url != null) && ((url.StartsWith("https://m.facebook.com/profile.php")) || (url.StartsWith("http://m.facebook.com/profile.php"))))
                ClickAddFriend();
        }

        public void ClickKeepMeLoggedInCheckbox()
        {
            // Clicks the element found under "persistent" in the document's All collection;
            // nothing happens if it is absent.
            Click("persistent");
        }

        public void ClickLoginButton()
        {
            // Matches only an input whose value attribute is exactly Login, so it depends on the
            // page's button text.
            Click("input", "value", "Login");
        }

        public String GetHighlightedUid()
        {
            if (_requests == null)
                return String.Empty;

            var currentRequest = (_currentIndex >= 0 && _currentIndex < _requests.Count) ? _requests[_currentIndex] : null;

            if (currentRequest == null)
                return String.Empty;

            var uid = String.Empty;

            var inputCollection = currentRequest.GetElementsByTagName("input");
            // If several inputs are named id, the last one wins; the result stays empty when none
            // is present.
            foreach (HtmlElement elem in inputCollection)
            {
                var name = elem.GetAttribute("name");
                var value = elem.GetAttribute("value");
                if (name == "id" && value != null)
                    uid = value;
            }

            return uid;
        }

        public void StartResizeTimer()
        {
            // Stopping before starting restarts the countdown, so the next Tick comes a full 500
            // ms after the latest call.
            if (_browserResizeTimer.Enabled)
                _browserResizeTimer.Stop();

            _browserResizeTimer.Start();
        }

        public Boolean UserSetup(out String name, out String id, out String accessToken)
        {
            // The four InternetSetCookie calls overwrite those facebook.com cookies with empty
            // values before the login dialog opens.
            ConnectionManager.InternetSetOption(IntPtr.Zero, 42, IntPtr.Zero, 0);
            ConnectionManager.InternetSetCookie("http://facebook.com", "datr", string.Empty);
            ConnectionManager.InternetSetCookie("http://facebook.com", "sct", string.Empty);
            ConnectionManager.InternetSetCookie("http://facebook.com", "c_user", string.Empty);
            ConnectionManager.InternetSetCookie("http://facebook.com", "presence", string.Empty);

            global::Facebook.FacebookClient client = null;
            _setupBrowser = new FacebookWinformBrowser();

            DialogResult result = _setupBrowser.ShowDialog();
            // Only an OK result yields a client; on any other result the method returns true with
            // name, id and accessToken all null.
            if (result == DialogResult.OK)
                client = new global::Facebook.FacebookClient(_setupBrowser.AccessToken);


            name = null;
            id = null;
            accessToken = null;
            if (client != null)
            {
                try
                {
                    // Fetches the signed-in user's profile through the Graph API; any exception,
                    // such as a rejected token, makes the method return false.
                    dynamic me = client.Get("me");
                    name = me.name;
                    id = me.id;
                    accessToken = client.AccessToken;
                }
                catch(Exception)
                {
                    return false;
                }
            }

            return true;
        }

        public Boolean UserTest(String accessToken)
        {
            var client = new global::Facebook.FacebookClient(accessToken);
            var success = false;
            try
            {
                dynamic me = client.Get("me");
                // A token counts as valid when the "me" request succeeds and returns a name; any
                // exception leaves success false.
                success = (me.name != null);
            }
            catch(Exception)
            {
            }

            return success;
        }

        // MARK: Private methods
        internal void OnDocumentCompleted(Object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The branches below test _url, the page Start opened, not the browser's current
            // address.
            var browserDocument = _browser.HtmlDocument;
            var passwordHtml = browserDocument.GetElementById("pass");
            var emailHtml = browserDocument.GetElementById("email");

            // A page with both email and pass fields is treated as the login page before any URL
            // check.
            if (passwordHtml != null && emailHtml != null)
            {
                _document.TryNavigatingToNameLoginPage();
            }
            else if (_url.StartsWith("https://m.facebook.com/friends" ) || _url.StartsWith("http://m.facebook.com/friends"))
            {
                _document.TryNavigatingToNameFriendRequestsPage();
                var success = FindFriendRequestsOnPage();
                if (!success)
                    return;

                // Highlighting starts at the first request on each load of the friends page.
                _currentIndex = 0;
                HighlightElementAtIndex(_currentIndex);
            }
            else if (_url.StartsWith("https://m.facebook.com/profile.php") || _url.StartsWith("http://m.facebook.com/profile.php"))
            {
                _document.TryNavigatingToNameAddFriendPage();
            }
            else if (_url.StartsWith("https://m.facebook.com/removefriend.php") || _url.StartsWith("http://m.facebook.com/removefriend.php"))
            {
                _document.TryNavigatingToNameRemoveFriendPage();
            }
        }

        private void Click(String elementId)
        {
            var document = _browser.HtmlDocument;
            if (document == null)
                return;

            var element = document.All[elementId];

            if (element == null)
                return;

            element.InvokeMember("click");
        }

        private Boolean Click(String tag, String attribute, String value)
        {
            var document = _browser.HtmlDocument;
            // Mono's WebBrowser has no engine and never holds a page; here no element is found.
            if (document == null)
                return false;

            // Scans elements of the tag in document order and clicks only the first whose
            // attribute equals value exactly; the result tells whether a click happened.
            HtmlElement foundElement = null;
            foreach (HtmlElement elem in document.GetElementsByTagName(tag))
            {
                var elemValue = elem.GetAttribute(attribute);
                if (elemValue == value)
                {
                    foundElement = elem;
                    break;
                }
            }

            if (foundElement == null)
                return false;

            foundElement.InvokeMember("click");

            return true;
        }

        private void HighlightElementAtIndex(Int32 index)
        {
            if (index < 0 || index >= _requests.Count)
                return;

            // Appends to the existing style, so the copy saved in _requestStyles is what restores
            // it.
            _requests[index].Style += "; background-color: #ffc;";
        }

        private Boolean FindFriendRequestsOnPage()
        {
            // Request markers are DIVs whose id contains m_friends_req_ followed by digits, for
            // example m_friends_req_123.
            var regex = new Regex(@"m_friends_req_\d+");
            var requestElements = new List<HtmlElement>();
            var requestStyles = new List<String>();

            if (_browser == null || _browser.HtmlDocument == null)
                return false;

            var root = _browser.HtmlDocument.GetElementById("root");
            if (root == null)
                return false;

            foreach (HtmlElement elem in root.GetElementsByTagName("DIV"))
            {
                var friendReqId = elem.Id;
                if (friendReqId != null && regex.IsMatch(friendReqId))
                {
                    try
                    {
                        // The request container is taken to be the marker's sixth ancestor; if any
                        // ancestor is missing the access throws and the whole scan fails.
                        var containingElement = elem.Parent.Parent.Parent.Parent.Parent.Parent;
                        requestElements.Add(containingElement);
                        requestStyles.Add(containingElement.Style);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            // On any failure the previous _requests and _requestStyles are left as they were.
            if (requestElements.Count == 0)
                return false;

            _requests = requestElements;
            _requestStyles = requestStyles;

            return true;
        }

        private void ClickAddFriend()
        {
            var document = _browser.HtmlDocument;
            if (document == null)
                return;

            // Clicks the first link whose markup contains profile_add_friend, then stops.
            foreach (HtmlElement currElem in document.Links)
                if (currElem.OuterHtml != null && currElem.OuterHtml.Contains("profile_add_friend"))
                {
                    currElem.InvokeMember("click");
                    return;
                }
        }
    }
}
