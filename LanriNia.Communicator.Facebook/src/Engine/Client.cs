using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using LanriNia.Communicator.Facebook.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Glue;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using System.Timers;
using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.Facebook.Engine
{
    /// <summary>
    /// Specifies an interface to access facebook information.
    /// </summary>
    internal class Client : IClientCallbacks, ILogger, IDisposable
    {
        #region Fields
        private static readonly object KnownUsersLock = new object();
        private static readonly object BridgeLock = new object();
        private static readonly HashSet<string> SeenExceptions = new HashSet<string>();

        private HashSet<string> _newlyReadNotifications;
        private bool _markNotificationAsReadStarted;
        private Timer _markNotificationsTimer;
        private IFacebookBridge _bridge;
        private Dictionary<string, CachedObject<List<string>>> _userAlbums;
        private Dictionary<string, CachedObject<List<string>>> _picturesInAlbums;
        private Dictionary<string, CachedObject<Album>> _knownAlbums;
        private Dictionary<string, CachedObject<AlbumPicture>> _knownPictures;
        private Dictionary<string, CachedObject<List<string>>> _friends;
        private Dictionary<string, CachedObject<FacebookUser>> _knownUsers;
        private Dictionary<string, CachedObject<List<EventItem>>> _events;
        private CachedObject<List<PostItem>> _newsFeed;
        private int _newsFeedCount;
        private CachedObject<List<NotificationItem>> _notifications;
        private CachedObject<List<string>> _friendRequests;
        private Dictionary<string, CachedObject<List<PostItem>>> _wallPosts;
        private Dictionary<string, int> _wallPostsCount;
        private Dictionary<string, CachedObject<List<PostItem>>> _comments;
        private CachedObject<List<string>> _searchUsersResult;
        private string _lastQuery;
        private Dictionary<string, PostItem> _knownPosts;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the Client class.
        /// </summary>
        public Client()
        {
            Reset();
        }
        #endregion

        #region Public Methods
        /// <summary>The currently logged in user</summary>
        /// <returns>The id of the user</returns>
        public static string GetCurrentUser()
        {
            return Properties.Settings.Default.currentFacebookUserID;
        }

        /// <summary>
        /// Show a CommunicatorMessageBox message.
        /// </summary>
        /// <param name="callerName">Name of the caller.</param>
        /// <param name="message">The message.</param>
        public void ShowCommunicatorMessageBox(string callerName, string message)
        {
            // Runs on the UI thread and blocks the calling thread until the box is closed.
            InvokeHelper.InvokeIfRequiredSynchronously(() =>
                CommunicatorMessageBox.Show(callerName, message));
        }

        /// <summary>Log in to facebook using the given access token.</summary>
        /// <param name="accessToken">The access token to use for login.</param>
        public void Login(string accessToken)
        {
            // The disk cache is loaded before the bridge is created, so callbacks from the new
            // bridge update the loaded dictionaries and are not overwritten later by the file's
            // contents.
            ReadCachedData();
            FbLogger.Info("Before logging to Facebook");

            lock (BridgeLock)
            {
                // The bridge is created by reflection from the glue assembly by its full type
                // name. The type must implement IFacebookBridge for the cast to succeed. If the
                // assembly cannot be loaded, _bridge stays null and every request method becomes a
                // no-op that returns cached data.
                var glueAssembly = GlueLoader.GetAssembly();
                if (glueAssembly != null)
                {
                    var facebookBridgeType = glueAssembly.GetType("LanriNia.Communicator.Facebook.Glue.FacebookBridge");
                    var facebookBridge = Activator.CreateInstance(facebookBridgeType);

                    _bridge = (IFacebookBridge)facebookBridge;
                    _bridge.Initialize(this, accessToken, Settings.Default.currentFacebookUserID, this);
                }
            }

            FbLogger.Info("After logging to Facebook");
        }

        /// <summary>Log out of facebook.</summary>
        public void Logout()
        {
            // The cache is written only when a user id is set and a bridge exists. After a login
            // that never created a bridge, the file on disk is left as it was rather than replaced
            // with the near-empty caches.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.currentFacebookUserID) && _bridge != null)
            {
                WriteCachedData();
            }

            lock (BridgeLock)
            {
                if (_bridge != null)
                {
                    _bridge.Logout();
                    _bridge = null;
                }
            }

            // Runs after the write, so the data is saved first and then dropped from memory, ready
            // for the next user.
            Reset();
        }

        /// <summary>List of a user's friends.</summary>
        /// <param name="userId">Id of the user.</param>
        /// <param name="wantUpdate">Is the update wanted?</param>
        /// <returns>The friend list.</returns>
        public List<FacebookUser> GetFriendList(string userId, bool wantUpdate)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return new List<FacebookUser>();
            }

            if (!_friends.ContainsKey(userId))
            {
                // The placeholder holds one empty id and a DateTime.MinValue timestamp, so the
                // first call sees it as stale and starts a fetch. GetUserFromId returns null for
                // the empty id, so the placeholder never shows up as a user.
                _friends[userId] = new CachedObject<List<string>>(new List<string> { string.Empty }, DateTime.MinValue, Settings.Default.staleTimeLongLivedObjects);
            }

            lock (BridgeLock)
            {
                // Without wantUpdate the cached data is returned even when it is stale.
                if (_bridge != null && _friends[userId].ShouldStartFetch())
                {
                    if (wantUpdate)
                    {
                        _friends[userId].FetchStarted();
                        _bridge.RequestFriends(userId);
                    }
                }
            }

            var newList = new List<FacebookUser>();
            if (_friends.ContainsKey(userId))
            {
                foreach (var friendId in _friends[userId].Get())
                {
                    if (friendId != null)
                    {
                        var user = GetUserFromId(friendId, false, false);
                        if (user != null)
                        {
                            newList.Add(user);
                        }
                    }
                }
            }

            return newList;
        }

        /// <summary>List of a user's friends.</summary>
        /// <param name="userId">Id of the user.</param>
        /// <param name="wantUpdate">Is the update wanted?</param>
        /// <returns>The friend list.</returns>
        public List<string> GetFriendListAsIDs(string userId, bool wantUpdate)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return new List<string>();
            }

            if (!_friends.ContainsKey(userId))
            {
                _friends[userId] = new CachedObject<List<string>>(new List<string> { string.Empty }, DateTime.MinValue, Settings.Default.staleTimeLongLivedObjects);
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _friends[userId].ShouldStartFetch())
                {
                    if (wantUpdate)
                    {
                        _friends[userId].FetchStarted();
                        _bridge.RequestFriends(userId);
                    }
                }
            }

            return _friends[userId].Get();
        }

        /// <summary>
        /// Gets a list of IDs that match the given query.
        /// </summary>
        /// <param name="query">Search query.</param>
        /// <returns>A list of matching user IDs.</returns>
        public List<string> GetSearchUsersResult(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return new List<string>();
            }

            if (_lastQuery != query)
            {
                // A new query throws away the previous result and starts with a stale placeholder,
                // so the search below runs at once. A repeated query reuses the cached result
                // until it turns stale.
                _searchUsersResult = new CachedObject<List<string>>(new List<string> { string.Empty }, DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
                _lastQuery = query;
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _searchUsersResult.ShouldStartFetch())
                {
                    _searchUsersResult.FetchStarted();
                    _bridge.SearchAllUsers(query);
                }
            }

            return _searchUsersResult.Get();
        }

        /// <summary>
        /// Called by the bridge, indicating the result of the search.
        /// </summary>
        /// <param name="users">List of matching user IDs.</param>
        public void SearchAllUsersCallback(List<string> users)
        {
            // Results for an earlier query can land in the cache of the current query if they
            // arrive after the query has changed.
            _searchUsersResult.Set(users);
        }

        /// <summary>List of the user's own newspage.</summary>
        /// <param name="includeComments">Specifies whether the comments should be included.</param>
        /// <param name="wantUpdate">Specifies whether the caller wants a background update.</param>
        /// <returns>The list of newsfeed posts.</returns>
        public List<PostItem> GetNewsFeed(bool includeComments, bool wantUpdate)
        {
            lock (BridgeLock)
            {
                if (_bridge != null && _newsFeed.ShouldStartFetch())
                {
                    if (wantUpdate)
                    {
                        _newsFeed.FetchStarted();
                        _bridge.RequestNewsFeed(_newsFeedCount);
                    }
                }
            }

            // Comments are filtered out unless includeComments is true.
            return _newsFeed.Get().Where(post => post.IsComment == false || includeComments != false).ToList();
        }

        /// <summary>Increases the number of posts in the newsfeed.</summary>
        public void IncreaseNewsFeed()
        {
            lock (BridgeLock)
            {
                if (_bridge != null && _newsFeed.CanStartFetch())
                {
                    // The count grows by 30 only when a fetch is actually started, so repeated
                    // calls while one is pending don't skip ahead. Starting from 30, the first
                    // call requests 60.
                    _newsFeedCount += 30;
                    _newsFeed.FetchStarted();
                    _bridge.RequestNewsFeed(_newsFeedCount);
                }
            }
        }

        /// <summary>Increases the number of posts on the wall of a given person</summary>
        /// <param name="userId">The person whose wall  to increase</param>
        public void IncreaseWall(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            if (!_wallPosts.ContainsKey(userId))
            {
                _wallPosts[userId] = new CachedObject<List<PostItem>>(new List<PostItem> { new PostItem("loading", "loading", string.Empty, null, 0, Resources.DisplayLoading, null, 0, false, false) }, DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
                // A wall created here starts at 30 and is raised to 60 below, so the first request
                // from IncreaseWall asks for 60 posts.
                _wallPostsCount[userId] = 30;
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _wallPosts[userId].CanStartFetch())
                {
                    // Same rule as the news feed: the count rises only together with a started
                    // fetch.
                    _wallPostsCount[userId] += 30;
                    _wallPosts[userId].FetchStarted();
                    _bridge.RequestWall(userId, _wallPostsCount[userId]);
                }
            }
        }

        /// <summary>List of the posts on a given person's wall</summary>
        /// <param name="userId">userid of the wall owner.</param>
        /// <param name="includeComments">Specifies whether the comments should be included.</param>
        /// <param name="wantUpdate">Indicates whether the caller wants a background update.</param>
        /// <returns>The list of wall posts.</returns>
        public List<PostItem> GetWall(string userId, bool includeComments, bool wantUpdate)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return new List<PostItem>();
            }

            if (!_wallPosts.ContainsKey(userId))
            {
                _wallPosts[userId] = new CachedObject<List<PostItem>>(new List<PostItem> { new PostItem("loading", "loading", string.Empty, null, 0, Resources.DisplayLoading, null, 0, false, false) }, DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            }

            if (!_wallPostsCount.ContainsKey(userId))
            {
                // The count is tracked separately from the posts because ReadCachedData restores
                // _wallPosts but not _wallPostsCount.
                _wallPostsCount[userId] = 30;
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _wallPosts[userId].ShouldStartFetch())
                {
                    if (wantUpdate)
                    {
                        _wallPosts[userId].FetchStarted();
                        _bridge.RequestWall(userId, _wallPostsCount[userId]);
                    }
                }
            }

            var posts = new List<PostItem>();
            if (_wallPosts.ContainsKey(userId))
            {
                // Same comment filter as the news feed.
                posts.AddRange(_wallPosts[userId].Get().Where(post => post.IsComment == false || includeComments != false));
            }

            return posts;
        }

        /// <summary>List of comments on the post with the id postId.</summary>
        /// <param name="postId">Post id of the post to fetch comments for.</param>
        /// <param name="includeFirstPost">Indicates whether the first post should be included.</param>
        /// <param name="wantUpdate">Specifies whether the caller wants a background update.</param>
        /// <returns>The list of comments.</returns>
        public List<PostItem> GetComments(string postId, bool includeFirstPost, bool wantUpdate)
        {
            if (string.IsNullOrEmpty(postId))
            {
                return new List<PostItem>();
            }

            if (!_comments.ContainsKey(postId))
            {
                _comments[postId] = new CachedObject<List<PostItem>>(new List<PostItem>(), DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _comments[postId].ShouldStartFetch())
                {
                    if (wantUpdate)
                    {
                        _comments[postId].FetchStarted();
                        _bridge.RequestComments(postId);
                    }
                }
            }

            var comments = new List<PostItem>();
            // The parent post can be included only if it was seen in a news feed or wall callback.
            // Otherwise the list holds only comments.
            if (_knownPosts.ContainsKey(postId))
            {
                if (includeFirstPost)
                {
                    comments.Add(_knownPosts[postId]);
                }
            }

            if (_comments.ContainsKey(postId))
            {
                foreach (var comment in _comments[postId].Get())
                {
                    comments.Add(comment);
                }
            }

            return comments;
        }

        /// <summary>Events a user attends</summary>
        /// <param name="userId">userid of the user.</param>
        /// <returns>List of events the user attends.</returns>
        public List<EventItem> GetEvents(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return new List<EventItem>();
            }

            if (!_events.ContainsKey(userId))
            {
                _events[userId] = new CachedObject<List<EventItem>>(new List<EventItem>() { new EventItem() { Id = string.Empty, Name = Resources.DisplayLoading } }, DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _events[userId].ShouldStartFetch())
                {
                    _events[userId].FetchStarted();
                    _bridge.RequestEvents(userId);
                }
            }

            return _events[userId].Get();
        }

        /// <summary>
        /// The notifications of the currently logged in user.
        /// </summary>
        /// <returns>List of notifications.</returns>
        public List<NotificationItem> GetNotifications()
        {
            lock (BridgeLock)
            {
                if (_bridge != null && _notifications.ShouldStartFetch())
                {
                    _notifications.FetchStarted();
                    _bridge.RequestNotifications();
                }
            }

            // Runs after a possible fetch start but works on the notifications cached right now,
            // not on the result of that fetch.
            RefreshFriendslistIfNewFriendsConfirmed();
            return _notifications.Get();
        }

        /// <summary>
        /// The friend requests to the currently logged in user.
        /// </summary>
        /// <returns>List of IDs for users that have sent friend requests.</returns>
        public List<string> GetFriendRequests()
        {
            lock (BridgeLock)
            {
                // Friend requests arrive with the notifications fetch, so this refreshes
                // _notifications and then returns the separately cached request ids.
                if (_bridge != null && _notifications.ShouldStartFetch())
                {
                    _notifications.FetchStarted();
                    _bridge.RequestNotifications();
                }
            }

            return _friendRequests.Get();
        }

        /// <summary>Toggle's the logged in user' like status on a post.</summary>
        /// <param name="post">Post to toggle the like status for.</param>
        public void ToggleLikeStatus(PostItem post)
        {
            lock (BridgeLock)
            {
                if (_bridge != null && post != null)
                {
                    _bridge.LikeOrUnlikePost(post.PostId, !post.UserLikes);
                }
            }
        }

        /// <summary>Fetch a user from the cache, optionally requesting an update.</summary>
        /// <param name="userId">The userid of the user.</param>
        /// <param name="wantsUpdate">Indicates whether the caller wants a background update.</param>
        /// <param name="wantsFullInfo">Indicates whether the complete user information is wanted.</param>
        /// <returns>The user, or null if no userid was given.</returns>
        public FacebookUser GetUserFromId(string userId, bool wantsUpdate, bool wantsFullInfo)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }

            if (!_knownUsers.ContainsKey(userId))
            {
                _knownUsers[userId] = new CachedObject<FacebookUser>(new FacebookUser(userId, Resources.DisplayLoading), DateTime.MinValue, Settings.Default.staleTimeLongLivedObjects);
                // Aged at once so the ShouldStartFetch check below starts a fetch for a user seen
                // for the first time.
                _knownUsers[userId].MakeOld();
            }

            // A cached user may hold only partial data from a non-complete callback. When full
            // info is asked for, the entry is aged so the fetch below runs again. CanStartFetch
            // keeps this from disturbing a fetch that is already pending.
            if (wantsFullInfo && _knownUsers[userId].CanStartFetch() && !_knownUsers[userId].Get().IsComplete)
            {
                _knownUsers[userId].MakeOld();
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _knownUsers[userId].ShouldStartFetch())
                {
                    if (wantsUpdate)
                    {
                        // Pages and persons are requested through different bridge calls. The
                        // IsPage flag of the cached object decides which one is used.
                        if (!_knownUsers[userId].Get().IsPage)
                        {
                            _knownUsers[userId].FetchStarted();
                            _bridge.RequestUser(userId, wantsFullInfo);
                        }
                        else
                        {
                            _knownUsers[userId].FetchStarted();
                            _bridge.RequestPage(userId);
                        }
                    }
                }
            }

            return _knownUsers[userId].Get();
        }

        /// <summary>Queues a picture for download.</summary>
        /// <param name="url">The url of the picture.</param>
        /// <param name="path">The local path to store the picture at.</param>
        /// <param name="priority">The download priority.</param>
        public void QueuePicture(string url, string path, int priority)
        {
            lock (BridgeLock)
            {
                if (_bridge != null)
                {
                    _bridge.QueuePicture(url, path, priority);
                }
            }
        }

        /// <summary>Scales down and uploads a picture.</summary>
        /// <param name="filePath">The path of the picture file.</param>
        /// <param name="description">The description of the picture.</param>
        public void UploadPicture(string filePath, string description)
        {
            Image image;
            try
            {
                image = Image.FromFile(filePath);
            }
            catch (Exception ex)
            {
                FbLogger.Error(Resources.CannotLoadPictureErrorMessage, ex);
                CommunicatorMessageBox.Show(Resources.FacebookPluginName, Resources.CannotLoadPictureErrorMessage);
                return;
            }

            // The source image is disposed once the scaled copy is drawn, whichever branch runs.
            using (image)
            {
                int height = image.Height;
                int width = image.Width;

                if (width > 720)
                {
                    // Scales to fit a 720 by 720 box while keeping the aspect ratio, width first
                    // and then height. For example, 1440x960 becomes 720x480 and passes the height
                    // check untouched. A 1000x3000 image first becomes 720x2160, then 240x720. The
                    // int casts truncate, so a side can come out one pixel short.
                    height = (int)(height * (720d / width));
                    width = 720;
                }

                // Runs after the width step on the already scaled sizes, so a tall image is
                // limited by its height even after the width was reduced.
                if (height > 720)
                {
                    width = (int)(width * (720d / height));
                    height = 720;
                }

                using (var bitmap = new Bitmap(width, height))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphics.DrawImage(image, 0, 0, width, height);
                    }

                    var codecs = ImageCodecInfo.GetImageDecoders();
                    // The JPEG codec is found by comparing the format GUID among the installed
                    // decoders.
                    var jpegCodec = codecs.FirstOrDefault(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
                    var qualityEncoder = Encoder.Quality;
                    var encoderParameters = new EncoderParameters(1);
                    // JPEG quality 80 on a 0 to 100 scale.
                    var qualityParameter = new EncoderParameter(qualityEncoder, 80L);
                    encoderParameters.Param[0] = qualityParameter;

                    using (var stream = new MemoryStream())
                    {
                        bitmap.Save(stream, jpegCodec, encoderParameters);

                        // The JPEG is encoded before the lock is taken, so BridgeLock is held only
                        // for the bridge call.
                        lock (BridgeLock)
                        {
                            if (_bridge != null)
                            {
                                _bridge.UploadPicture(stream.ToArray(), description);
                                // Recorded only when a bridge was present to take the upload.
                                MetricsManager.LogFacebookPictureUploaded();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Submits a post.</summary>
        /// <param name="postText">The text of the post.</param>
        /// <param name="target">The wall owner or post the post is aimed at.</param>
        /// <param name="type">The kind of post.</param>
        public void SubmitPost(string postText, string target, PostSubmitType type)
        {
            if (string.IsNullOrEmpty(postText))
            {
                return;
            }

            if (type != PostSubmitType.NewsFeed)
            {
                // Wall posts and comments need a target. Null and "0" are both rejected, but
                // status updates go through without one.
                if (target == null || target == "0")
                {
                    return;
                }
            }

            lock (BridgeLock)
            {
                if (_bridge != null)
                {
                    _bridge.SubmitPost(postText, target, type);
                    // Recorded when the post is handed to the bridge, not when the bridge confirms
                    // it.
                    MetricsManager.LogFacebookPostWritten();
                }
            }
        }

        /// <summary>Replies to an event invitation.</summary>
        /// <param name="eventId">The id of the event.</param>
        /// <param name="reply">The reply.</param>
        public void RsvpToEvent(string eventId, string reply)
        {
            // Only null is rejected here. An empty id is passed on to the bridge.
            if (eventId == null)
            {
                FbLogger.Info("EventID was null");
                return;
            }

            lock (BridgeLock)
            {
                if (_bridge != null)
                {
                    _bridge.RsvpToEvent(eventId, reply);
                }
            }
        }

        /// <summary>Shows an error dialog.</summary>
        /// <param name="message">The error message.</param>
        public void Error(string message)
        {
            ExceptionHandler.ShowErrorDialog(message);
        }

        /// <summary>Releases the resources used by the client.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Callbacks
        /// <summary>Callback for the bridge with user details once updated.</summary>
        /// <param name="userId">The userid of the updated user.</param>
        /// <param name="glueUser">The updated user object.</param>
        /// <param name="infoComplete">Indicates if all the information was fetched.</param>
        public void UpdateUserCallback(string userId, IGlueUser glueUser, bool infoComplete)
        {
            if (userId == null)
            {
                return;
            }

            var user = new FacebookUser(glueUser);

            // User updates use KnownUsersLock, not BridgeLock, so a callback arriving while a
            // request holds BridgeLock doesn't wait on it.
            lock (KnownUsersLock)
            {
                if (user != null)
                {
                    if (infoComplete)
                    {
                        // Complete information always replaces the cached user and refreshes its
                        // timestamp.
                        if (!_knownUsers.ContainsKey(userId))
                        {
                            _knownUsers[userId] = new CachedObject<FacebookUser>(user, DateTime.Now, Settings.Default.staleTimeLongLivedObjects);
                        }
                        else
                        {
                            _knownUsers[userId].Set(user);
                        }
                    }
                    else
                    {
                        // Partial information replaces the entry only when none exists or the
                        // cached one is already due for a fetch, so a complete record is not
                        // overwritten by a partial one. It is stored with DateTime.MinValue so it
                        // stays stale and a later call can still fetch the full record.
                        if (!_knownUsers.ContainsKey(userId) || _knownUsers[userId].ShouldStartFetch())
                        {
                            _knownUsers[userId] = new CachedObject<FacebookUser>(user, DateTime.MinValue, Settings.Default.staleTimeLongLivedObjects);
                        }
                    }
                }
                else
                {
                    if (_knownUsers.ContainsKey(userId))
                    {
                        // The cached entry is kept and only its fetch is marked as failed.
                        _knownUsers[userId].FetchFailed();
                    }
                }
            }
        }

        /// <summary>Callback for the bridge with picture details once updated.</summary>
        /// <param name="gluePicture">The updated picture object.</param>
        public void UpdatePictureCallback(IGlueAlbumPicture gluePicture)
        {
            var picture = new AlbumPicture(gluePicture);
            if (string.IsNullOrEmpty(picture.Pid))
            {
                return;
            }

            // A picture seen for the first time is stored as fresh, so no fetch starts for it
            // right away.
            if (!_knownPictures.ContainsKey(picture.Pid))
            {
                _knownPictures[picture.Pid] = new CachedObject<AlbumPicture>(picture, DateTime.Now, Settings.Default.staleTimeLongLivedObjects);
                return;
            }

            _knownPictures[picture.Pid].Set(picture);
        }

        /// <summary>Callback for the bridge with album details once updated.</summary>
        /// <param name="glueAlbum">The updated album object.</param>
        public void UpdateAlbumCallback(IGlueAlbum glueAlbum)
        {
            var album = new Album(glueAlbum);
            if (string.IsNullOrEmpty(album.Aid))
            {
                return;
            }

            // Same rule as pictures: a new album is stored as fresh.
            if (!_knownAlbums.ContainsKey(album.Aid))
            {
                _knownAlbums[album.Aid] = new CachedObject<Album>(album, DateTime.Now, Settings.Default.staleTimeLongLivedObjects);
                return;
            }

            _knownAlbums[album.Aid].Set(album);
        }

        /// <summary>Removes a friend from the current user's friend list.</summary>
        /// <param name="userId">The userid of the friend to remove.</param>
        public void ExpireFriend(string userId)
        {
            var currentUserId = Settings.Default.currentFacebookUserID;

            // Removes the id only from the in-memory list of the current user's friends. No fetch
            // is started.
            if (_friends.ContainsKey(currentUserId))
            {
                var friends = _friends[currentUserId].Get();
                friends.Remove(userId);
            }
        }

        /// <summary>Callback for the bridge, indicating whether a like/unlike action toggle succeeded.</summary>
        /// <param name="postId">Post id of the post in question.</param>
        /// <param name="likes">Indicates whether the action succeeded.</param>
        public void LikeOrUnlikePostCallback(string postId, bool likes)
        {
            if (string.IsNullOrEmpty(postId))
            {
                return;
            }

            if (_knownPosts.ContainsKey(postId))
            {
                // Updates the cached post so the like state shows at once. Posts not seen in a
                // feed or wall are ignored.
                _knownPosts[postId].UserLikes = likes;
            }
        }

        /// <summary>Callback for the bridge, with the list of friends of a user.</summary>
        /// <param name="userId">Id of the user in question.</param>
        /// <param name="friends">The friends of the user.</param>
        public void RequestFriendsCallback(string userId, List<string> friends)
        {
            if (friends != null)
            {
                // Sorts friends by display name with ordinal comparison. _knownUsers is indexed
                // directly, so every id in the list must already have a known-user entry before
                // this callback runs.
                friends.Sort((f1, f2) => string.Compare(_knownUsers[f1].Get().Name, _knownUsers[f2].Get().Name, StringComparison.Ordinal));
                _friends[userId].Set(friends);
            }
            else
            {
                _friends[userId].FetchFailed();
            }
        }

        /// <summary>Callback for the bridge, with the list of posts on the user's newsfeed.</summary>
        /// <param name="gluePosts">The list of posts.</param>
        public void RequestNewsFeedCallback(List<IGluePost> gluePosts)
        {
            if (gluePosts != null)
            {
                var posts = gluePosts.Select(gluePost => new PostItem(gluePost)).ToList();
                _newsFeed.Set(posts);

                foreach (var post in posts)
                {
                    if (post != null)
                    {
                        // Each post is also indexed by id so GetComments and the like callback can
                        // find it. A later post with the same id replaces the earlier one.
                        _knownPosts[post.PostId] = post;
                    }
                }
            }
            else
            {
                _newsFeed.FetchFailed();
            }
        }

        /// <summary>Callback for the bridge, with the list of posts on the given user's wall.</summary>
        /// <param name="userId">Userid of the user in question.</param>
        /// <param name="gluePosts">The list of posts.</param>
        public void RequestWallCallback(string userId, List<IGluePost> gluePosts)
        {
            if (gluePosts != null)
            {
                var posts = gluePosts.Select(gluePost => new PostItem(gluePost)).ToList();
                // Indexes _wallPosts directly, so the entry created by GetWall or IncreaseWall
                // must exist for this user.
                _wallPosts[userId].Set(posts);

                foreach (var post in posts)
                {
                    _knownPosts[post.PostId] = post;
                }
            }
            else
            {
                _wallPosts[userId].FetchFailed();
            }
        }

        /// <summary>Callback for the bridge, with the list of comments to a given post.</summary>
        /// <param name="postId">Post id of the post in question.</param>
        /// <param name="gluePosts">The list of comments.</param>
        public void RequestCommentsCallback(string postId, List<IGluePost> gluePosts)
        {
            if (gluePosts != null)
            {
                var posts = gluePosts.Select(gluePost => new PostItem(gluePost)).ToList();

                // Indexes _comments directly, so the entry created by GetComments must exist for
                // this post id.
                _comments[postId].Set(posts);
            }
            else
            {
                _comments[postId].FetchFailed();
            }
        }

        /// <summary>Callback for the bridge, with the list of notifications of the currently logged in user.</summary>
        /// <param name="success">Indicates whether the fetch succeeded.</param>
        /// <param name="glueNotifications">The list of notifications.</param>
        /// <param name="friendRequests">The friend requests to the currently logged in user.</param>
        public void RequestNotificationsCallback(bool success, List<IGlueNotification> glueNotifications, List<string> friendRequests)
        {
            if (success)
            {
                // A success flag with null lists would throw here. On failure both cached lists
                // stay as they were.
                var notifications = glueNotifications.Select(item => new NotificationItem(item)).ToList();
                _notifications.Set(notifications);
                _friendRequests.Set(friendRequests);
            }
            else
            {
                _notifications.FetchFailed();
            }
        }

        /// <summary>Callback for the bridge, with the list of albums of a user.</summary>
        /// <param name="success">Indicates whether the fetch succeeded.</param>
        /// <param name="userId">The userid of the user in question.</param>
        /// <param name="albumIds">The albums of the user.</param>
        public void RequestAlbumsCallback(bool success, string userId, List<string> albumIds)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            // An entry is created when missing, because the album list may arrive for a user that
            // GetAlbumList never asked for.
            if (!_userAlbums.ContainsKey(userId))
            {
                _userAlbums[userId] = new CachedObject<List<string>>(new List<string> { string.Empty }, DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            }

            if (success)
            {
                _userAlbums[userId].Set(albumIds);
            }
            else
            {
                _userAlbums[userId].FetchFailed();
            }
        }

        /// <summary>Callback for the bridge, with the list of events that a user attends.</summary>
        /// <param name="userId">The userid of the user in question.</param>
        /// <param name="glueEventList">The events to set.</param>
        public void RequestEventsCallback(string userId, List<IGlueEvent> glueEventList)
        {
            var events = glueEventList.Select(glueEvent => new EventItem(glueEvent)).ToList();
            // Replaces the event list outright. There is no failure branch here.
            _events[userId].Set(events);
        }

        /// <summary>
        /// Callback for the bridge, indicating the result of a status update.
        /// </summary>
        /// <param name="loggedInUserId">The id of the currently logged in user.</param>
        public void UpdateStatusCallback(string loggedInUserId)
        {
            // On success the user's cached record is aged so the new status is picked up on the
            // next lookup.
            if (!string.IsNullOrEmpty(loggedInUserId) && _knownUsers.ContainsKey(loggedInUserId))
            {
                _knownUsers[loggedInUserId].MakeOld();
            }
            else
            {
                CommunicatorMessageBox.Show(Resources.FacebookPluginName, Resources.ErrorStatusUpdateFailed);
            }
        }

        /// <summary>Callback for the bridge, indicating that a post was submitted.</summary>
        /// <param name="target">The wall owner or post the post was aimed at.</param>
        /// <param name="type">The kind of post.</param>
        public void SubmitPostCallback(string target, PostSubmitType type)
        {
            if (string.IsNullOrEmpty(target))
            {
                return;
            }

            // Every kind of post ages the news feed. Wall posts also age that wall, and comments
            // age that post's comment list.
            switch (type)
            {
                case PostSubmitType.NewsFeed:
                    _newsFeed.MakeOld();
                    break;
                case PostSubmitType.Wall:
                    _newsFeed.MakeOld();
                    if (_wallPosts.ContainsKey(target))
                    {
                        _wallPosts[target].MakeOld();
                    }
                    break;
                case PostSubmitType.Comment:
                    _newsFeed.MakeOld();
                    if (_comments.ContainsKey(target))
                    {
                        _comments[target].MakeOld();
                    }
                    break;
            }
        }

        /// <summary>Callback for the bridge, with the list of pictures in an album.</summary>
        /// <param name="success">Indicates whether the fetch succeeded.</param>
        /// <param name="albumId">The album id of the album in question.</param>
        /// <param name="pictureIDs">The pictures in the album.</param>
        public void RequestPicturesCallback(bool success, string albumId, List<string> pictureIDs)
        {
            if (success)
            {
                // Indexes _picturesInAlbums directly, so GetPicturesInAlbum must have created the
                // entry for this album.
                _picturesInAlbums[albumId].Set(pictureIDs);
            }
            else
            {
                _picturesInAlbums[albumId].FetchFailed();
            }
        }

        /// <summary>Callback for the bridge, indicating that a picture was uploaded.</summary>
        public void UploadPictureCallback()
        {
            var currentUserId = Settings.Default.currentFacebookUserID;

            if (string.IsNullOrEmpty(currentUserId))
            {
                return;
            }

            if (_userAlbums.ContainsKey(currentUserId))
            {
                // After an upload, the current user's album list, each album and its picture list,
                // that user's wall and the news feed are all aged, so the new picture appears
                // after the next fetch.
                _userAlbums[currentUserId].MakeOld();

                foreach (var albumId in _userAlbums[currentUserId].Get())
                {
                    // Empty ids skip the placeholder entry. "loading" ids only match the fixed
                    // placeholder album and its missing picture list.
                    if (!string.IsNullOrEmpty(albumId) && _picturesInAlbums.ContainsKey(albumId))
                    {
                        _picturesInAlbums[albumId].MakeOld();
                    }

                    if (!string.IsNullOrEmpty(albumId) && _knownAlbums.ContainsKey(albumId))
                    {
                        _knownAlbums[albumId].MakeOld();
                    }
                }
            }

            if (_wallPosts.ContainsKey(currentUserId))
            {
                _wallPosts[currentUserId].MakeOld();
            }

            _newsFeed.MakeOld();
        }

        /// <summary>Callback for the bridge, indicating the result of an event reply.</summary>
        /// <param name="success">Indicates whether the reply succeeded.</param>
        /// <param name="eventId">The id of the event.</param>
        public void RsvpToEventCallback(bool success, string eventId)
        {
            if (success)
            {
                // Ages the current user's events so the new reply is fetched again. This assumes
                // GetEvents created that entry.
                _events[Settings.Default.currentFacebookUserID].MakeOld();
            }
            else
            {
                CommunicatorMessageBox.Show(Resources.FacebookPluginName, Resources.ErrorRsvpFailed);
            }
        }

        /// <summary>Callback for the bridge, reporting an exception.</summary>
        /// <param name="e">The exception.</param>
        public void ExceptionCallback(Exception e)
        {
            var exceptionText = e.ToString();
            FbLogger.Error(e);

            // Every exception is logged. The set only records which exception texts have been
            // seen, for the lifetime of the process, since it is static.
            if (SeenExceptions.Contains(exceptionText))
            {
                return;
            }

            SeenExceptions.Add(exceptionText);
        }
        #endregion

        #region Internal Methods

        /// <summary>Refreshes the friendslist if a new friend was confirmed in the notifications</summary>
        private void RefreshFriendslistIfNewFriendsConfirmed()
        {
            foreach (var notification in _notifications.Get())
            {
                // A single unread notification whose text contains "accepted" is enough to age the
                // current user's friend list, so it is fetched again on the next request.
                if (notification.Unread && notification.NotificationText.Contains("accepted"))
                {
                    // Ages the current user's friend list only if it has already been created.
                    ExpireFriendsList(Settings.Default.currentFacebookUserID);
                    break;
                }
            }
        }

        /// <summary>Reset all caches.</summary>
        private void Reset()
        {
            _userAlbums = new Dictionary<string, CachedObject<List<string>>>();
            _picturesInAlbums = new Dictionary<string, CachedObject<List<string>>>();
            _knownAlbums = new Dictionary<string, CachedObject<Album>>();
            // Permanent "loading" album, stamped DateTime.MaxValue. GetAlbumList's placeholder id
            // "loading" resolves to this entry and shows the loading text instead of null.
            _knownAlbums["loading"] = new CachedObject<Album>(
                new Album("loading", Resources.DisplayLoading, Resources.DisplayLoading, string.Empty, new string[0]),
                DateTime.MaxValue, 0);

            _knownPictures = new Dictionary<string, CachedObject<AlbumPicture>>();
            // Same for pictures, so a "loading" picture id resolves to a placeholder picture.
            _knownPictures["loading"] = new CachedObject<AlbumPicture>(
                new AlbumPicture("loading", string.Empty, Resources.DisplayLoading, DateTime.MinValue, new string[0]),
                DateTime.MaxValue, 0);

            _notifications = new CachedObject<List<NotificationItem>>(new List<NotificationItem>(), DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            _friendRequests = new CachedObject<List<string>>(new List<string>(), DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            // Read marks still waiting for the timer are dropped when the caches are reset.
            _newlyReadNotifications = new HashSet<string>();

            _events = new Dictionary<string, CachedObject<List<EventItem>>>();
            _friends = new Dictionary<string, CachedObject<List<string>>>();
            _knownUsers = new Dictionary<string, CachedObject<FacebookUser>>();
            // Fixed entry for the empty id, stamped DateTime.MaxValue with a zero stale time.
            _knownUsers[string.Empty] = new CachedObject<FacebookUser>(new FacebookUser(string.Empty, Resources.DisplayLoading), DateTime.MaxValue, 0);

            // The news feed starts with a single loading post dated DateTime.MinValue, so the
            // first GetNewsFeed call starts a fetch and shows the loading text meanwhile.
            _newsFeed = new CachedObject<List<PostItem>>(new List<PostItem> { new PostItem("loading", "loading", string.Empty, null, 0, Resources.DisplayLoading, null, 0, false, false) }, DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            _newsFeedCount = 30;

            _wallPosts = new Dictionary<string, CachedObject<List<PostItem>>>();
            _wallPostsCount = new Dictionary<string, int>();
            _comments = new Dictionary<string, CachedObject<List<PostItem>>>();
            _knownPosts = new Dictionary<string, PostItem>();

            _searchUsersResult = new CachedObject<List<string>>(new List<string>(), DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            _lastQuery = null;

            // Registers this instance with CacheManager each time the caches are rebuilt.
            CacheManager.Client = this;
        }
        #endregion

        #region Private Methods
        /// <summary>Releases the resources used by the client.</summary>
        /// <param name="disposing">Indicates whether managed resources should be released.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the mark-as-read timer is released here. The bridge is released by Logout.
            if (disposing && _markNotificationsTimer != null)
            {
                _markNotificationsTimer.Dispose();
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this runs off the UI
        /// thread under BridgeLock.
        /// </summary>
        private void TriggerNotificationReadStatusUpdate(object sender, ElapsedEventArgs e)
        {
            lock (BridgeLock)
            {
                if (_bridge != null)
                {
                    _bridge.MarkNotificationsAsRead(_newlyReadNotifications.ToList());
                    // Clearing the flag lets the next MarkNotificationAsRead create a new timer
                    // for the next batch.
                    _markNotificationAsReadStarted = false;
                    _markNotificationsTimer.Stop();
                }
            }
        }

        /// <summary>Reads data cached on disk, if available.</summary>
        private void ReadCachedData()
        {
            if (Settings.Default.currentFacebookUserID == null)
            {
                return;
            }

            var serializer = new DataContractSerializer(typeof(ClientCacheContainer));

            // One cache file per user id, so switching accounts does not mix cached data.
            string filename = Path.Combine(Settings.Default.DirectoryPath, string.Format("cache\\data\\cache{0}.dat", Settings.Default.currentFacebookUserID.ToString(CultureInfo.InvariantCulture)));

            FileStream fileStream = null;

            try
            {
                // Files of 8 MiB (8,388,608 bytes) or more are ignored, and the client starts from
                // the empty caches set by Reset.
                if (File.Exists(filename) && new FileInfo(filename).Length < 8 * 1024 * 1024)
                {
                    fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                    var container = (ClientCacheContainer)serializer.ReadObject(fileStream);

                    // Each section replaces the Reset default only when the file contains it.
                    // Notifications, friend requests, search results and wall post counts are not
                    // part of the file and always start fresh.
                    if (container.Comments != null)
                    {
                        _comments = container.Comments;
                    }
                    if (container.Friends != null)
                    {
                        _friends = container.Friends;
                    }
                    if (container.KnownAlbums != null)
                    {
                        _knownAlbums = container.KnownAlbums;
                    }
                    if (container.KnownPictures != null)
                    {
                        _knownPictures = container.KnownPictures;
                    }
                    if (container.KnownPosts != null)
                    {
                        _knownPosts = container.KnownPosts;
                    }
                    if (container.KnownUsers != null)
                    {
                        _knownUsers = container.KnownUsers;
                    }
                    if (container.NewsFeed != null)
                    {
                        _newsFeed = container.NewsFeed;
                    }
                    if (container.PicturesInAlbums != null)
                    {
                        _picturesInAlbums = container.PicturesInAlbums;
                    }
                    if (container.UserAlbums != null)
                    {
                        _userAlbums = container.UserAlbums;
                    }
                    if (container.WallPosts != null)
                    {
                        _wallPosts = container.WallPosts;
                    }
                    if (container.Events != null)
                    {
                        _events = container.Events;
                    }
                }
            }
            catch (Exception ex)
            {
                FbLogger.Error(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>Writes data to disk.</summary>
        private void WriteCachedData()
        {
            if (Settings.Default.currentFacebookUserID == null)
            {
                return;
            }

            var serializer = new DataContractSerializer(typeof(ClientCacheContainer));

            string path = Path.Combine(Settings.Default.DirectoryPath, "cache\\data");

            // Must match the filename built in ReadCachedData so the next login finds this file.
            string filename = Path.Combine(Settings.Default.DirectoryPath, string.Format("cache\\data\\cache{0}.dat", Settings.Default.currentFacebookUserID.ToString(CultureInfo.InvariantCulture)));

            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (IOException ex)
            {
                FbLogger.Error(ex);
            }

            var container = new ClientCacheContainer
            {
                Comments = _comments,
                Friends = _friends,
                KnownAlbums = _knownAlbums,
                KnownPictures = _knownPictures,
                KnownPosts = _knownPosts,
                KnownUsers = _knownUsers,
                NewsFeed = _newsFeed,
                PicturesInAlbums = _picturesInAlbums,
                UserAlbums = _userAlbums,
                WallPosts = _wallPosts,
                Events = _events,
            };

            FileStream fileStream = null;

            try
            {
                // FileMode.Create truncates any existing file, so a serializer failure can leave a
                // partial file. The size check and error handling in ReadCachedData absorb that.
                fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write);

                serializer.WriteObject(fileStream, container);
            }
            catch (Exception ex)
            {
                FbLogger.Error(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }
        #endregion

        #region Internal Facebook Methods

        /// <summary>List of albums the user has uploaded photos to.</summary>
        /// <param name="userId">userid of the user.</param>
        /// <returns>List of aids (album ids).</returns>
        internal List<string> GetAlbumList(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return new List<string>();
            }

            if (!_userAlbums.ContainsKey(userId))
            {
                // Uses "loading" as the placeholder id so GetAlbum resolves it to the fixed
                // loading album from Reset.
                _userAlbums[userId] = new CachedObject<List<string>>(new List<string> { "loading" }, DateTime.MinValue, Settings.Default.staleTimeShortLivedObjects);
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _userAlbums[userId].ShouldStartFetch())
                {
                    _userAlbums[userId].FetchStarted();
                    // Unlike the friend, wall and feed lookups, albums, pictures and events are
                    // fetched whenever stale, with no wantUpdate switch.
                    _bridge.RequestAlbums(userId);
                }
            }

            return _userAlbums[userId].Get();
        }

        /// <summary>List of photos uploaded to a given album.</summary>
        /// <param name="albumId">aid of the album.</param>
        /// <returns>List of pictureIds (pids).</returns>
        internal List<string> GetPicturesInAlbum(string albumId)
        {
            if (string.IsNullOrEmpty(albumId))
            {
                return new List<string>();
            }

            if (!_picturesInAlbums.ContainsKey(albumId))
            {
                // Picture lists use the long stale time, while album lists use the short one.
                _picturesInAlbums[albumId] = new CachedObject<List<string>>(new List<string> { "loading" }, DateTime.MinValue, Settings.Default.staleTimeLongLivedObjects);
            }

            lock (BridgeLock)
            {
                if (_bridge != null && _picturesInAlbums[albumId].ShouldStartFetch())
                {
                    _picturesInAlbums[albumId].FetchStarted();
                    _bridge.RequestPicturesInAlbum(albumId);
                }
            }

            return _picturesInAlbums[albumId].Get();
        }

        /// <summary>Fetch an album from the public cache.</summary>
        /// <param name="albumId">Album id of the album to fetch.</param>
        /// <returns>The album if cached, null otherwise. (Album with empty values on loading.)</returns>
        internal Album GetAlbum(string albumId)
        {
            // A null id is checked before ContainsKey, which would throw on null.
            if (albumId != null && _knownAlbums.ContainsKey(albumId))
            {
                return _knownAlbums[albumId].Get();
            }

            return null;
        }

        /// <summary>Fetch a picture from the public cache.</summary>
        /// <param name="pictureId">Picture id of the album to fetch.</param>
        /// <returns>The picture if cached, null otherwise. (AlbumPicture with empty values on loading.)</returns>
        internal AlbumPicture GetPicture(string pictureId)
        {
            if (pictureId != null && _knownPictures.ContainsKey(pictureId))
            {
                return _knownPictures[pictureId].Get();
            }

            return null;
        }

        /// <summary>Marks a user's friend list for refresh the next time is is requested.</summary>
        /// <param name="userId">The userid of the user to refresh.</param>
        internal void ExpireFriendsList(string userId)
        {
            if (_friends.ContainsKey(userId))
            {
                _friends[userId].MakeOld();
            }
        }

        /// <summary>
        /// Marks the notification with the id id as read.
        /// </summary>
        /// <param name="id">The id of the notification.</param>
        internal void MarkNotificationAsRead(string id)
        {
            // Read marks are batched. The first call starts a 5000 ms timer, and every id added
            // before it fires is sent in one bridge call. The HashSet drops duplicate ids.
            if (!_markNotificationAsReadStarted)
            {
                _markNotificationAsReadStarted = true;
                _markNotificationsTimer = new Timer();
                _markNotificationsTimer.Elapsed += TriggerNotificationReadStatusUpdate;
                _markNotificationsTimer.Interval = 5000;
                _markNotificationsTimer.Start();
            }

            _newlyReadNotifications.Add(id);
        }

        /// <summary>
        /// Updates the status message of the currently logged in user.
        /// </summary>
        /// <param name="newStatus">The new status message.</param>
        internal void SubmitStatus(string newStatus)
        {
            if (string.IsNullOrWhiteSpace(newStatus))
            {
                return;
            }

            lock (BridgeLock)
            {
                if (_bridge != null)
                {
                    _bridge.UpdateStatus(newStatus);
                }
            }
        }
        #endregion
    }
}
