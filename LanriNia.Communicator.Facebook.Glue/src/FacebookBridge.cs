/*
 * Wraps a Facebook Graph client behind IFacebookBridge, and Initialize must run first because it
 * sets the callbacks, the token-bound client and the current user id that the other methods rely
 * on. Each public request or post action returns at once after queuing a thread-pool work item.
 * The work item gets its arguments packed into one state object: a string or int, an ExpandoObject
 * with named members, or a string-keyed dictionary. Logout clears the callback reference under a
 * lock, and picture downloads are handed straight to the static PictureDownloader.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Threading;
using Facebook;
using LanriNia.Communicator.Facebook.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    public partial class FacebookBridge : IFacebookBridge
    {
        /// <summary>
        /// Null until Initialize builds it from the access token with a fixed Graph API version.
        /// </summary>
        private FacebookClient _facebookClient;
        private IClientCallbacks _clientCallbacks;
        /// <summary>
        /// SubmitPost compares this with the wall post target, so wall posts go only to the user's
        /// own wall.
        /// </summary>
        private string _currentUserId;

        /// <summary>
        /// Integer keys paired with user-facing text, for example 506 holding the duplicate-status
        /// message.
        /// </summary>
        private Dictionary<int, string> _knownExceptions;
        private bool _expiredTokenWarned;

        public void Initialize(IClientCallbacks clientCallbacks, string accessToken, string currentUserId, ILogger logger)
        {
            // SetMaxThreads applies to the whole process's pool, so queued requests share at most
            // four worker threads and any extra items wait in the queue.
            ThreadPool.SetMaxThreads(4, 4);
            TypeCaster.Logger = logger;
            _clientCallbacks = clientCallbacks;
            // Every call made through this client uses the version set in the object initializer.
            _facebookClient = new FacebookClient(accessToken) {Version = "v2.3"};
            _currentUserId = currentUserId;
            // PictureDownloader is set up here, so QueuePicture depends on Initialize having run.
            PictureDownloader.Init();

            _knownExceptions = new Dictionary<int, string>
                                   {
                                       {506, "This status update is identical to the previous one."},
                                       {
                                           341,
                                           "Feed action request limit reached. You have posted the same message over and over. You have to wait for some time before performing new posting action."
                                           }

                                   };
        }

        /// <summary>
        /// Logout writes _clientCallbacks only while holding this object, so it is serialized with
        /// any code that locks the same object.
        /// </summary>
        private readonly object _callbackLock = new object();
        public void Logout()
        {
            lock (_callbackLock)
            {
                _clientCallbacks = null;
            }
        }

        #region DownloadPictures

        public void QueuePicture(string url, string path, int priority)
        {
            PictureDownloader.QueuePicture(url, path, priority);
        }

        #endregion

        #region Get Data

        public void RequestAlbums(string userId)
        {
            ThreadPool.QueueUserWorkItem(RequestAlbumsAsync, userId);
        }

        public void RequestEvents(string userId)
        {
            ThreadPool.QueueUserWorkItem(RequestEventsAsync, userId);
        }

        public void RequestFriends(string userId)
        {
            // The call takes a dynamic argument, so it is bound at run time, and a method group
            // can't be passed in such a call. That is why these calls wrap the handler in an
            // explicit WaitCallback.
            dynamic parameters = new ExpandoObject();
            parameters.userID = userId;

            ThreadPool.QueueUserWorkItem(new WaitCallback(RequestFriendsAsync), parameters);
        }

        public void RequestNewsFeed(int numPosts)
        {
            ThreadPool.QueueUserWorkItem(RequestNewsFeedAsync, numPosts);
        }

        public void RequestWall(string userId, int numPosts)
        {
            // A null or empty id returns without queuing anything, so no result follows for it.
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            dynamic parameters = new ExpandoObject();
            parameters.userID = userId;
            parameters.numPosts = numPosts;

            ThreadPool.QueueUserWorkItem(new WaitCallback(RequestWallAsync), parameters);
        }

        public void RequestComments(string postId)
        {
            ThreadPool.QueueUserWorkItem(RequestCommentsAsync, postId);
        }

        public void RequestNotifications()
        {
            ThreadPool.QueueUserWorkItem(RequestNotificationsAsync);
        }

        public void RequestPicturesInAlbum(string albumId)
        {
            ThreadPool.QueueUserWorkItem(RequestPicturesAsync, albumId);
        }

        public void RequestUser(string userId, bool wantsFullInfo)
        {
            dynamic parameters = new ExpandoObject();
            // The generic member names first and second carry the user id and the full-info flag.
            parameters.first = userId;
            parameters.second = wantsFullInfo;

            ThreadPool.QueueUserWorkItem(new WaitCallback(RequestUserAsync), parameters);
        }

        public void RequestPage(string pageId)
        {
            ThreadPool.QueueUserWorkItem(RequestPageAsync, pageId);
        }

        #endregion
        
        #region Post Action

        public void LikeOrUnlikePost(string postId, bool likes)
        {
            // A plain dictionary is not dynamic, so the method group converts to WaitCallback
            // without an explicit wrapper.
            var parameters = new Dictionary<string, object>();
            parameters["postID"] = postId;
            parameters["likes"] = likes;

            ThreadPool.QueueUserWorkItem(LikeOrUnlikePostAsync, parameters);
        }

        public void MarkNotificationsAsRead(List<string> ids)
        {
            // Each id gets its own work item, so the updates may finish in any order.
            foreach (var id in ids)
            {
                ThreadPool.QueueUserWorkItem(MarkNotificationsAsReadAsync, id.ToString(CultureInfo.InvariantCulture));
            }
        }

        public void RsvpToEvent(string eventId, string reply)
        {
            dynamic parameters = new ExpandoObject();
            // A null eventId throws here, on the caller's thread, before anything is queued.
            parameters.eventID = eventId.ToString(CultureInfo.InvariantCulture);
            parameters.reply = reply;

            ThreadPool.QueueUserWorkItem(new WaitCallback(RsvpToEventAsync), parameters);
        }

        public void SearchAllUsers(string query)
        {
            ThreadPool.QueueUserWorkItem(SearchAllUsersAsync, query);
        }

        public void SubmitPost(string postText, string target, PostSubmitType type)
        {
            // This check runs on the caller's thread. For example, type Wall with target "123"
            // while the current user is "456" shows the message box and queues nothing; other post
            // types, and wall posts to the user's own id, carry on.
            if (type == PostSubmitType.Wall && target != _currentUserId)
            {
                _clientCallbacks.ShowCommunicatorMessageBox("Facebook", "Unable to post message. Facebook no longer allows applications to post to a user's friends wall.");
                return;
            }

            var parameters = new Dictionary<string, object>();
            parameters["message"] = postText;
            parameters["to"] = target;
            // The type is stored as the enum value itself, not as a string.
            parameters["type"] = type;

            ThreadPool.QueueUserWorkItem(SubmitPostAsync, parameters);
        }

        public void UpdateStatus(string newStatus)
        {
            ThreadPool.QueueUserWorkItem(UpdateStatusAsync, newStatus);
        }

        public void UploadPicture(byte[] rawImage, string description)
        {
            dynamic parameters = new ExpandoObject();
            parameters.first = rawImage;
            parameters.second = description;

            ThreadPool.QueueUserWorkItem(new WaitCallback(UploadPictureAsync), parameters);
        }
        
        #endregion
    }
}
