using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using LanriNia.Communicator.Facebook.ButtonTypes.Album;
using LanriNia.Communicator.Facebook.ButtonTypes.Events;
using LanriNia.Communicator.Facebook.ButtonTypes.FriendList;
using LanriNia.Communicator.Facebook.ButtonTypes.Notifications;
using LanriNia.Communicator.Facebook.ButtonTypes.Post;
using LanriNia.Communicator.Facebook.ButtonTypes.Profile;
using LanriNia.Communicator.Facebook.ButtonTypes.SearchFriends;
using LanriNia.Communicator.Facebook.ButtonTypes.SearchUsers;
using LanriNia.Communicator.Facebook.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Engine.Scroll;
using LanriNia.Communicator.Facebook.PluginProperties;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.Facebook.Variables;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook
{
    /// <summary>
    /// The plug-in's shared state: the Facebook client, the active (browsed) user, post, album,
    /// picture and event, the scroll positions of the lists, and the browser. Commands change it
    /// and button types read it.
    /// </summary>
    internal class FacebookDocument : IFacebookDocument
    {
        /// <summary>The kinds of post list the post list buttons show.</summary>
        public enum PostListTypes
        {
            NewsFeed,
            NewsFeedEmbeddedComments,
            Wall,
            WallEmbeddedComments,
            Comments,
            CommentsEmbeddedFirstPost,
            EventWall,
            EventWallEmbeddedComments
        }

        private enum ListKind
        {
            None,
            Friends,
            FriendSearch,
            UserSearch,
            EventGuests,
            Posts,
            Albums,
            Pictures,
            Notifications,
            Events,
            ProfileInfo,
            EventInfo,
            ActivePost
        }

        private const int RefreshInterval = 3000;

        /// <summary>Each list button type, and the list it shows.</summary>
        private static readonly Dictionary<string, ListKind> ButtonLists = new Dictionary<string, ListKind>
        {
            { FriendListName.ButtonId, ListKind.Friends },
            { FriendListPicture.ButtonId, ListKind.Friends },
            { FriendListBackgroundItem.ButtonId, ListKind.Friends },
            { SearchFriendsName.ButtonId, ListKind.FriendSearch },
            { SearchFriendsPicture.ButtonId, ListKind.FriendSearch },
            { SearchFriendsBackgroundItem.ButtonId, ListKind.FriendSearch },
            { SearchUsersName.ButtonId, ListKind.UserSearch },
            { SearchUsersPicture.ButtonId, ListKind.UserSearch },
            { SearchUsersBackgroundItem.ButtonId, ListKind.UserSearch },
            { CurrentEventGuestName.ButtonId, ListKind.EventGuests },
            { CurrentEventGuestPicture.ButtonId, ListKind.EventGuests },
            { CurrentEventGuestBackgroundItem.ButtonId, ListKind.EventGuests },
            { PostTextItem.ButtonId, ListKind.Posts },
            { PostUserPictureItem.ButtonId, ListKind.Posts },
            { PostLikeItem.ButtonId, ListKind.Posts },
            { PostNumCommentsItem.ButtonId, ListKind.Posts },
            { PostBackgroundItem.ButtonId, ListKind.Posts },
            { PostPictureAttachment.ButtonId, ListKind.Posts },
            { PostBrowserActionAttachment.ButtonId, ListKind.Posts },
            { AlbumThumbnail.ButtonId, ListKind.Albums },
            { PictureThumbnail.ButtonId, ListKind.Pictures },
            { NotificationListItem.ButtonId, ListKind.Notifications },
            { EventListItem.ButtonId, ListKind.Events },
            { EventListPicture.ButtonId, ListKind.Events },
            { EventListBackgroundItem.ButtonId, ListKind.Events },
            { EventListRsvp.ButtonId, ListKind.Events },
            { ProfileInfo.ButtonId, ListKind.ProfileInfo },
            { CurrentEventInfo.ButtonId, ListKind.EventInfo },
            { ActivePostText.ButtonId, ListKind.ActivePost }
        };

        private readonly FacebookPlugin _plugin;
        private readonly Client _client = new Client();
        private readonly ScrollManager _scroll = new ScrollManager();
        private readonly List<string> _subscribedButtonTypes = new List<string>();
        private IFacebookBrowser _browser;
        private System.Windows.Forms.Timer _refreshTimer;
        private bool _inUse;
        private bool _loggedIn;
        private string _activeUserId = string.Empty;
        private PostItem _currentPost;
        private string _currentAlbumId;
        private EventItem _currentEvent;

        public FacebookDocument(FacebookPlugin plugin)
        {
            _plugin = plugin;
            PostListType = PostListTypes.NewsFeed;
            SearchFriendsText = string.Empty;
            SearchUsersText = string.Empty;
        }

        #region Properties

        /// <summary>The folder of the program, where the plug-ins and their resources folder are.</summary>
        public static string ProgramDir
        {
            get { return Path.GetDirectoryName(typeof(FacebookDocument).Assembly.Location); }
        }

        /// <summary>The version the glue updater asks for.</summary>
        public static string CommunicatorVersion
        {
            get { return typeof(FacebookDocument).Assembly.GetName().Version.ToString(); }
        }

        public DisplayDocument DisplayDocument { get; set; }

        /// <summary>The post list the post list buttons show.</summary>
        public PostListTypes PostListType { get; set; }

        /// <summary>The text the friends search results are filtered by.</summary>
        public string SearchFriendsText { get; set; }

        /// <summary>The text the user search looks for.</summary>
        public string SearchUsersText { get; set; }

        /// <summary>
        /// The browser the plug-in drives: the glue's, or one that does nothing when the glue can't
        /// be loaded.
        /// </summary>
        public IFacebookBrowser Browser
        {
            get
            {
                if (_browser == null)
                {
                    _browser = CreateBrowser();
                    _browser.Initialize(this);
                }

                return _browser;
            }
        }

        public Rectangle WindowRectangle
        {
            get
            {
                if (DisplayDocument == null)
                {
                    return Rectangle.Empty;
                }

                Window window = DisplayDocument.Application.Tools.Window;
                return new Rectangle(window.Left, window.Top, window.Width, window.Height);
            }
        }

        private string LoggedInUserId
        {
            get { return Settings.Default.currentFacebookUserID ?? string.Empty; }
        }

        #endregion

        #region Log in and out

        /// <summary>
        /// Called by every button type when it is drawn: the first one logs the saved account in
        /// and keeps the buttons refreshed while data arrives.
        /// </summary>
        public void FacebookButtonVisibleNotify()
        {
            if (!_inUse)
            {
                _inUse = true;
                MetricsManager.LogFacebookInUse();
            }

            if (!_loggedIn && !string.IsNullOrEmpty(Settings.Default.accessToken))
            {
                FacebookUserLogin(false);
            }

            if (_loggedIn && DisplayDocument != null && DisplayDocument.RunView)
            {
                StartRefreshTimer();
            }
        }

        /// <summary>Logs the saved account in; refresh redraws the plug-in's buttons afterwards.</summary>
        public void FacebookUserLogin(bool refresh)
        {
            if (_loggedIn)
            {
                FacebookUserLogout();
            }

            if (string.IsNullOrEmpty(Settings.Default.accessToken))
            {
                return;
            }

            _client.Login(Settings.Default.accessToken);
            _loggedIn = true;
            _activeUserId = LoggedInUserId;

            if (refresh)
            {
                RefreshButtons();
            }
        }

        public void FacebookUserLogout()
        {
            StopRefreshTimer();
            if (_browser != null)
            {
                _browser.Stop();
            }

            if (_loggedIn)
            {
                _client.Logout();
                _loggedIn = false;
            }

            _activeUserId = string.Empty;
            _currentPost = null;
            _currentAlbumId = null;
            _currentEvent = null;
        }

        #endregion

        #region Host notifications

        public void Subscribe(string buttonTypeId)
        {
            if (!_subscribedButtonTypes.Contains(buttonTypeId))
            {
                _subscribedButtonTypes.Add(buttonTypeId);
            }
        }

        public void BeforeSetupView()
        {
            StopRefreshTimer();
            if (_browser != null)
            {
                _browser.Stop();
            }
        }

        public void ReleaseComResources()
        {
            StopRefreshTimer();
            if (_browser != null)
            {
                _browser.Stop();
            }
        }

        public void OnPageOpen()
        {
            if (_loggedIn && DisplayDocument != null && DisplayDocument.RunView)
            {
                StartRefreshTimer();
            }
        }

        public void OnPageClose()
        {
            StopRefreshTimer();
            if (_browser != null)
            {
                _browser.Stop();
            }
        }

        public void ResizeBrowserWindow()
        {
            if (_browser != null && _browser.Active())
            {
                _browser.StartResizeTimer();
            }
        }

        #endregion

        #region Users

        public FacebookUser GetUserFromId(string userId)
        {
            return _client.GetUserFromId(userId, true, false);
        }

        /// <summary>The active user, whose profile, friends, wall and albums are shown.</summary>
        public FacebookUser GetCurrentUser()
        {
            return _client.GetUserFromId(_activeUserId, true, true);
        }

        public bool LoggedInUserIsActiveUser()
        {
            return !string.IsNullOrEmpty(LoggedInUserId) && _activeUserId == LoggedInUserId;
        }

        public bool AreFriends(string userId)
        {
            return !string.IsNullOrEmpty(userId) && _client.GetFriendListAsIDs(LoggedInUserId, true).Contains(userId);
        }

        /// <summary>Makes the user shown on the pressed button the active user.</summary>
        public void SetCurrentUser(string buttonTypeId, int listIndex)
        {
            string userId = null;
            ListKind kind = GetListKind(buttonTypeId);
            if (kind == ListKind.Posts)
            {
                PostItem post = GetPostForScroll(listIndex, true);
                userId = post != null ? post.UserId : null;
            }
            else if (buttonTypeId == ActivePostText.ButtonId || buttonTypeId == ActivePostUserPicture.ButtonId)
            {
                userId = _currentPost != null ? _currentPost.UserId : null;
            }
            else if (buttonTypeId == UserProfileLink.ButtonId)
            {
                Album album = GetCurrentAlbum();
                userId = album != null ? album.Owner : null;
            }
            else
            {
                FacebookUser user = GetUserForScroll(buttonTypeId, listIndex);
                userId = user != null ? user.UserId : null;
            }

            if (string.IsNullOrEmpty(userId) || userId == "loading")
            {
                return;
            }

            _activeUserId = userId;
            RefreshButtons();
        }

        public void SetButtonSelectable(DisplayButton button, bool selectable)
        {
            button.Selectable = selectable;
        }

        public void SetCurrentUserToLoggedInUserAndRefresh()
        {
            _activeUserId = LoggedInUserId;
            RefreshButtons();
        }

        public void ToggleFriend()
        {
            Browser.ToggleFriend(AreFriends(_activeUserId));
        }

        /// <summary>Opens the browser at the page of the given kind for the active user.</summary>
        public void OpenBrowser(UrlType type, string url)
        {
            string extraData = type == UrlType.CustomUrl ? url : _activeUserId;
            Browser.Stop();
            Browser.SetUrl(type, extraData);
            Browser.Start(WindowRectangle, false, LoggedInUserId);
        }

        public FacebookUser GetUserForScroll(string buttonTypeId, int listIndex)
        {
            ListKind kind = GetListKind(buttonTypeId);
            List<FacebookUser> users;
            switch (kind)
            {
                case ListKind.Friends:
                    users = _client.GetFriendList(_activeUserId, true);
                    break;
                case ListKind.FriendSearch:
                    users = GetFriendSearchResult();
                    break;
                case ListKind.UserSearch:
                    users = GetUsers(_client.GetSearchUsersResult(SearchUsersText));
                    break;
                case ListKind.EventGuests:
                    users = GetEventGuests();
                    break;
                default:
                    return null;
            }

            return GetItemForScroll(users, kind, listIndex);
        }

        public FacebookUser GetEventGuest(int listIndex)
        {
            return GetItemForScroll(GetEventGuests(), ListKind.EventGuests, listIndex);
        }

        #endregion

        #region Posts

        public PostItem GetCurrentPost()
        {
            return _currentPost;
        }

        /// <summary>
        /// The post on a row of the post list; a comment only when includeComments is set.
        /// </summary>
        public PostItem GetPostForScroll(int listIndex, bool includeComments)
        {
            PostItem post = GetItemForScroll(GetPosts(), ListKind.Posts, listIndex);
            if (post != null && post.IsComment && !includeComments)
            {
                return null;
            }

            return post;
        }

        public void SetCurrentPost(string buttonTypeId, int listIndex)
        {
            PostItem post = GetPostForScroll(listIndex, true);
            if (post == null || post.PostId == "loading")
            {
                return;
            }

            _currentPost = post;
            RefreshButtons();
        }

        /// <summary>Shows a post's author, text, attachment and age on a button.</summary>
        public void PlacePostContentOnButton(DisplayButton button, string buttonTypeId)
        {
            PostItem post = buttonTypeId == ActivePostText.ButtonId
                ? _currentPost
                : GetPostForScroll(button.ButtonType.ListIndex, true);

            if (post == null)
            {
                button.TextObject.Text = string.Empty;
                button.Visible = buttonTypeId == ActivePostText.ButtonId;
                return;
            }

            button.Visible = true;
            if (post.PostId == "loading")
            {
                button.TextObject.Text = post.Message;
                return;
            }

            FacebookUser user = GetUserFromId(post.UserId);
            string text = string.Format("{0}: {1}{2}", user != null ? user.Name : string.Empty, post.Message, post.AttachmentText);
            string age = GetAge(post.Timestamp);
            button.TextObject.Text = string.IsNullOrEmpty(age) ? text : text + "\n" + age;
        }

        public void ToggleLikeStatus(int listIndex)
        {
            _client.ToggleLikeStatus(GetPostForScroll(listIndex, true));
        }

        /// <summary>Starts a new post: the new post text is emptied and handed to the message window.</summary>
        public void BeginWritingPost()
        {
            _plugin.GetVariableByID(NewPostText.VariableID).SetValue(string.Empty, true);
        }

        /// <summary>
        /// Posts the text to the list shown: the logged in user's feed, the active user's wall, the
        /// event's feed, or as a comment on the active post.
        /// </summary>
        public void SubmitPost(string postText)
        {
            switch (PostListType)
            {
                case PostListTypes.Comments:
                case PostListTypes.CommentsEmbeddedFirstPost:
                    if (_currentPost != null)
                    {
                        _client.SubmitPost(postText, _currentPost.IsComment ? _currentPost.ParentId : _currentPost.PostId, PostSubmitType.Comment);
                    }
                    break;
                case PostListTypes.Wall:
                case PostListTypes.WallEmbeddedComments:
                    _client.SubmitPost(postText, _activeUserId, PostSubmitType.Wall);
                    break;
                case PostListTypes.EventWall:
                case PostListTypes.EventWallEmbeddedComments:
                    if (_currentEvent != null)
                    {
                        _client.SubmitPost(postText, _currentEvent.Id, PostSubmitType.NewsFeed);
                    }
                    break;
                default:
                    _client.SubmitPost(postText, LoggedInUserId, PostSubmitType.NewsFeed);
                    break;
            }
        }

        /// <summary>Updates the logged in user's status; false when another user's profile is shown.</summary>
        public bool SubmitStatus(string status)
        {
            if (!LoggedInUserIsActiveUser())
            {
                return false;
            }

            _client.SubmitStatus(status);
            return true;
        }

        /// <summary>Asks for more posts of the list shown.</summary>
        public void GetMorePosts()
        {
            switch (PostListType)
            {
                case PostListTypes.NewsFeed:
                case PostListTypes.NewsFeedEmbeddedComments:
                    _client.IncreaseNewsFeed();
                    break;
                case PostListTypes.Wall:
                case PostListTypes.WallEmbeddedComments:
                    _client.IncreaseWall(_activeUserId);
                    break;
                case PostListTypes.EventWall:
                case PostListTypes.EventWallEmbeddedComments:
                    if (_currentEvent != null)
                    {
                        _client.IncreaseWall(_currentEvent.Id);
                    }
                    break;
            }
        }

        #endregion

        #region Albums and pictures

        public Album GetAlbumForScroll(int listIndex)
        {
            return GetItemForScroll(GetAlbums(), ListKind.Albums, listIndex);
        }

        public Album GetCurrentAlbum()
        {
            return _client.GetAlbum(_currentAlbumId);
        }

        public void SetCurrentAlbum(int listIndex)
        {
            Album album = GetAlbumForScroll(listIndex);
            if (album != null && album.Aid != "loading")
            {
                SetCurrentAlbum(album.Aid);
            }
        }

        public void SetCurrentAlbum(string albumId)
        {
            _currentAlbumId = albumId;
            RefreshButtons();
        }

        public AlbumPicture GetPictureForScroll(int listIndex)
        {
            return GetItemForScroll(GetPictures(), ListKind.Pictures, listIndex);
        }

        public AlbumPicture GetCurrentPicture()
        {
            Album album = GetCurrentAlbum();
            List<AlbumPicture> pictures = GetPictures();
            if (album == null || album.CurrentPicIndex < 0 || album.CurrentPicIndex >= pictures.Count)
            {
                return null;
            }

            return pictures[album.CurrentPicIndex];
        }

        public void SetCurrentPicture(int listIndex)
        {
            Album album = GetCurrentAlbum();
            List<AlbumPicture> pictures = GetPictures();
            int index = GetItemIndex(pictures.Count, ListKind.Pictures, listIndex);
            if (album != null && index >= 0 && pictures[index].Pid != "loading")
            {
                album.CurrentPicIndex = index;
                RefreshButtons();
            }
        }

        /// <summary>Moves the current picture by step within its album.</summary>
        public void ScrollCurrentPicture(int step)
        {
            Album album = GetCurrentAlbum();
            int count = GetPictures().Count;
            if (album == null || count == 0)
            {
                return;
            }

            album.CurrentPicIndex = Math.Max(0, Math.Min(count - 1, album.CurrentPicIndex + step));
            RefreshButtons();
        }

        public string GetCurrentPictureScrollStatus()
        {
            Album album = GetCurrentAlbum();
            int count = GetPictures().Count;
            if (album == null || album.CurrentPicIndex < 0 || count == 0)
            {
                return string.Empty;
            }

            return string.Format(Resources.DisplayScrollFormatShort, album.CurrentPicIndex + 1, count);
        }

        public void UploadPicture(string filePath, string description)
        {
            _client.UploadPicture(filePath, description);
        }

        #endregion

        #region Events

        public List<EventItem> GetEvents()
        {
            return _client.GetEvents(LoggedInUserId);
        }

        public EventItem GetEvent(int listIndex)
        {
            return GetItemForScroll(GetEvents(), ListKind.Events, listIndex);
        }

        public EventItem GetCurrentEvent()
        {
            if (_currentEvent == null)
            {
                return null;
            }

            // The event list is replaced when it is fetched again: the current event is read from it.
            return GetEvents().FirstOrDefault(e => e.Id == _currentEvent.Id) ?? _currentEvent;
        }

        public void SetCurrentEvent(int listIndex)
        {
            EventItem item = GetEvent(listIndex);
            if (item != null && !string.IsNullOrEmpty(item.Id))
            {
                _currentEvent = item;
                RefreshButtons();
            }
        }

        /// <summary>Replies to the current event's invitation: attending, maybe or declined.</summary>
        public void RsvpToCurrentEvent(string reply)
        {
            EventItem item = GetCurrentEvent();
            if (item != null)
            {
                _client.RsvpToEvent(item.Id, reply);
            }
        }

        #endregion

        #region Notifications

        public List<NotificationItem> GetNotifications()
        {
            return _client.GetNotifications();
        }

        /// <summary>The notification on a row of the list; an unread one shown is marked as read.</summary>
        public NotificationItem GetNotification(int listIndex)
        {
            NotificationItem notification = GetItemForScroll(GetNotifications(), ListKind.Notifications, listIndex);
            if (notification != null && notification.Unread)
            {
                _client.MarkNotificationAsRead(notification.Id);
            }

            return notification;
        }

        public List<string> GetFriendRequests()
        {
            return _client.GetFriendRequests();
        }

        #endregion

        #region Scrolling

        /// <summary>Scrolls the list (or the text) of the view button type; true when its buttons are to be redrawn.</summary>
        public bool SetScrolling(ScrollType type, int custom, int buttonCount, string viewButtonTypeId)
        {
            ListKind kind = GetListKind(viewButtonTypeId);
            if (kind == ListKind.None)
            {
                return false;
            }

            _scroll.DoScroll(type, custom, buttonCount, GetScrollIdentifier(kind));
            return true;
        }

        /// <summary>Which items of a list show, and how many there are.</summary>
        public string GetListScrollStatus(string viewButtonTypeId)
        {
            ListKind kind = GetListKind(viewButtonTypeId);
            int count = GetItemCount(kind);
            if (count == 0)
            {
                return string.Empty;
            }

            int onScreen = GetOnScreenButtonCount(kind);
            int first = _scroll.GetRequestedPosition(count, onScreen, GetScrollIdentifier(kind));
            int last = Math.Min(count, first + Math.Max(onScreen, 1));
            return string.Format(Resources.DisplayScrollFormatShort, (first + 1) + "-" + last, count);
        }

        /// <summary>The first line shown of a one-button text (profile info, event info, active post).</summary>
        public int GetSingleButtonScrollPosition(string buttonTypeId)
        {
            ListKind kind = GetListKind(buttonTypeId);
            int lines = GetItemCount(kind);
            return _scroll.GetRequestedPosition(lines, 1, GetScrollIdentifier(kind));
        }

        #endregion

        #region IFacebookDocument

        public void ExpireFriendsList(string userId)
        {
            _client.ExpireFriendsList(userId);
        }

        public void TryNavigatingToNameLoginPage()
        {
            NavigateToPageOfProperty(PageNameLogin.PluginPropertyId);
        }

        public void TryNavigatingToNameFriendRequestsPage()
        {
            NavigateToPageOfProperty(PageNameFriendRequests.PluginPropertyId);
        }

        public void TryNavigatingToNameAddFriendPage()
        {
            NavigateToPageOfProperty(PageNameAddFriend.PluginPropertyId);
        }

        public void TryNavigatingToNameRemoveFriendPage()
        {
            NavigateToPageOfProperty(PageNameRemoveFriend.PluginPropertyId);
        }

        #endregion

        #region Private methods

        private IFacebookBrowser CreateBrowser()
        {
            try
            {
                var glueAssembly = GlueLoader.GetAssembly();
                if (glueAssembly != null)
                {
                    var browserType = glueAssembly.GetType("LanriNia.Communicator.Facebook.Glue.FacebookBrowser");
                    if (browserType != null)
                    {
                        return (IFacebookBrowser)Activator.CreateInstance(browserType);
                    }
                }
            }
            catch (Exception e)
            {
                FbLogger.Error("Failed to create the Facebook browser", e);
            }

            return new DummyBrowserManager();
        }

        /// <summary>Goes to the page named by the active page's plug-in property, when there is one.</summary>
        private void NavigateToPageOfProperty(string pluginPropertyId)
        {
            if (DisplayDocument == null || DisplayDocument.Display.ActivePage == null)
            {
                return;
            }

            var property = _plugin.GetPluginPropertyByID(pluginPropertyId);
            string pageName = DisplayDocument.Display.GetPluginPropertyValue(pluginPropertyId, DisplayDocument.Display.ActivePage.Name,
                                                                             property != null ? property.DefaultValue : string.Empty);
            if (!string.IsNullOrEmpty(pageName) && DisplayDocument.Display.Pages.GetByName(pageName) != null)
            {
                DisplayDocument.Application.Tools.NavigationHandler.GoToPage(pageName);
            }
        }

        private void StartRefreshTimer()
        {
            if (_refreshTimer == null)
            {
                _refreshTimer = new System.Windows.Forms.Timer { Interval = RefreshInterval };
                _refreshTimer.Tick += (sender, e) => RefreshButtons();
            }

            _refreshTimer.Enabled = true;
        }

        private void StopRefreshTimer()
        {
            if (_refreshTimer != null)
            {
                _refreshTimer.Enabled = false;
            }
        }

        /// <summary>Redraws the plug-in's buttons, so that data that arrived since shows.</summary>
        public void RefreshButtons()
        {
            if (DisplayDocument == null || !DisplayDocument.RunView)
            {
                return;
            }

            foreach (string buttonTypeId in _subscribedButtonTypes.ToList())
            {
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(buttonTypeId);
            }
        }

        private static ListKind GetListKind(string buttonTypeId)
        {
            ListKind kind;
            return buttonTypeId != null && ButtonLists.TryGetValue(buttonTypeId, out kind) ? kind : ListKind.None;
        }

        private string GetScrollIdentifier(ListKind kind)
        {
            switch (kind)
            {
                case ListKind.Friends:
                    return _scroll.FriendListIdentifier(_activeUserId);
                case ListKind.FriendSearch:
                    return _scroll.FriendSearchListIdentifier();
                case ListKind.UserSearch:
                    return _scroll.UserSearchListIdentifier();
                case ListKind.EventGuests:
                    return _scroll.EventMemberIdentifier(_currentEvent != null ? _currentEvent.Id : string.Empty);
                case ListKind.Posts:
                    return _scroll.PostListIdentifier(PostListType, _currentPost, _activeUserId, _currentEvent);
                case ListKind.Albums:
                    return _scroll.AlbumThumbnailIdentifier(_activeUserId);
                case ListKind.Pictures:
                    return _scroll.PictureThumbnailIndentifier(_currentAlbumId);
                case ListKind.Notifications:
                    return _scroll.NotificationsIdentifier();
                case ListKind.Events:
                    return _scroll.EventListIdentifier(LoggedInUserId);
                case ListKind.ProfileInfo:
                    return _scroll.ProfileInfoIdentifier(_activeUserId);
                case ListKind.EventInfo:
                    return _scroll.EventInfoIdentifier(_currentEvent != null ? _currentEvent.Id : string.Empty);
                case ListKind.ActivePost:
                    return _scroll.ActivePostIdentifier(_currentPost);
                default:
                    return string.Empty;
            }
        }

        /// <summary>The number of items of a list, or of text lines of a one-button text.</summary>
        private int GetItemCount(ListKind kind)
        {
            switch (kind)
            {
                case ListKind.Friends:
                    return _client.GetFriendList(_activeUserId, true).Count;
                case ListKind.FriendSearch:
                    return GetFriendSearchResult().Count;
                case ListKind.UserSearch:
                    return GetUsers(_client.GetSearchUsersResult(SearchUsersText)).Count;
                case ListKind.EventGuests:
                    return GetEventGuests().Count;
                case ListKind.Posts:
                    return GetPosts().Count;
                case ListKind.Albums:
                    return GetAlbums().Count;
                case ListKind.Pictures:
                    return GetPictures().Count;
                case ListKind.Notifications:
                    return GetNotifications().Count;
                case ListKind.Events:
                    return GetEvents().Count;
                case ListKind.ProfileInfo:
                    FacebookUser user = GetCurrentUser();
                    return user != null ? CountLines(user.Info) : 0;
                case ListKind.EventInfo:
                    EventItem item = GetCurrentEvent();
                    return item != null ? CountLines(item.Description) : 0;
                case ListKind.ActivePost:
                    return _currentPost != null ? CountLines(_currentPost.Message + _currentPost.AttachmentText) : 0;
                default:
                    return 0;
            }
        }

        private static int CountLines(string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length;
        }

        /// <summary>The most buttons of one type of the list on the active page.</summary>
        private int GetOnScreenButtonCount(ListKind kind)
        {
            if (DisplayDocument == null || DisplayDocument.Display.ActivePage == null)
            {
                return 0;
            }

            Page page = DisplayDocument.Display.ActivePage;
            return ButtonLists.Where(entry => entry.Value == kind).Select(entry => page.GetButtonCountByType(entry.Key)).DefaultIfEmpty(0).Max();
        }

        private int GetItemIndex(int itemCount, ListKind kind, int listIndex)
        {
            if (listIndex < 0)
            {
                return -1;
            }

            return _scroll.GetItemIndex(listIndex, itemCount, GetOnScreenButtonCount(kind), GetScrollIdentifier(kind));
        }

        private T GetItemForScroll<T>(List<T> items, ListKind kind, int listIndex) where T : class
        {
            int index = GetItemIndex(items.Count, kind, listIndex);
            return index >= 0 ? items[index] : null;
        }

        private List<FacebookUser> GetUsers(IEnumerable<string> userIds)
        {
            return userIds.Select(id => _client.GetUserFromId(id, true, false)).Where(user => user != null).ToList();
        }

        private List<FacebookUser> GetFriendSearchResult()
        {
            List<FacebookUser> friends = _client.GetFriendList(LoggedInUserId, true);
            if (string.IsNullOrEmpty(SearchFriendsText))
            {
                return friends;
            }

            return friends.Where(friend => friend.Name != null && friend.Name.IndexOf(SearchFriendsText, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
        }

        private List<FacebookUser> GetEventGuests()
        {
            EventItem item = GetCurrentEvent();
            if (item == null || item.Attending == null)
            {
                return new List<FacebookUser>();
            }

            return GetUsers(item.Attending);
        }

        private List<PostItem> GetPosts()
        {
            switch (PostListType)
            {
                case PostListTypes.NewsFeedEmbeddedComments:
                    return _client.GetNewsFeed(true, true);
                case PostListTypes.Wall:
                    return _client.GetWall(_activeUserId, false, true);
                case PostListTypes.WallEmbeddedComments:
                    return _client.GetWall(_activeUserId, true, true);
                case PostListTypes.Comments:
                case PostListTypes.CommentsEmbeddedFirstPost:
                    if (_currentPost == null)
                    {
                        return new List<PostItem>();
                    }
                    return _client.GetComments(_currentPost.IsComment ? _currentPost.ParentId : _currentPost.PostId,
                                               PostListType == PostListTypes.CommentsEmbeddedFirstPost, true);
                case PostListTypes.EventWall:
                case PostListTypes.EventWallEmbeddedComments:
                    if (_currentEvent == null)
                    {
                        return new List<PostItem>();
                    }
                    return _client.GetWall(_currentEvent.Id, PostListType == PostListTypes.EventWallEmbeddedComments, true);
                default:
                    return _client.GetNewsFeed(false, true);
            }
        }

        private List<Album> GetAlbums()
        {
            return _client.GetAlbumList(_activeUserId).Select(id => _client.GetAlbum(id)).Where(album => album != null).ToList();
        }

        private List<AlbumPicture> GetPictures()
        {
            return _client.GetPicturesInAlbum(_currentAlbumId).Select(id => _client.GetPicture(id)).Where(picture => picture != null).ToList();
        }

        /// <summary>How long ago a time (seconds since 1970, UTC) was, in the plug-in's words.</summary>
        private static string GetAge(long timestamp)
        {
            if (timestamp <= 0)
            {
                return string.Empty;
            }

            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp).ToLocalTime();
            TimeSpan age = DateTime.Now - time;
            if (age.TotalHours < 1)
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.DisplayTimeMinutesAgo, Math.Max(0, (int)age.TotalMinutes));
            }

            if (age.TotalDays < 1)
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.DisplayTimeHoursAgo, (int)age.TotalHours);
            }

            if (age.TotalDays < 7)
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.DisplayTimeDaysAgo, (int)age.TotalDays);
            }

            return string.Format(CultureInfo.CurrentCulture,
                                 time.Year == DateTime.Now.Year ? Resources.DisplayTimeDaysAgoFormatWithoutYear : Resources.DisplayTimeDaysAgoFormatWithYear,
                                 time);
        }

        #endregion
    }
}
