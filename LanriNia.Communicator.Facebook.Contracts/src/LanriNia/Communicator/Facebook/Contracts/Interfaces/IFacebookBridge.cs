using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Contracts.Interfaces
{
    /// <summary>
    /// Facebook communication is divided into the "bridge" (this file) and the client.
    /// The results of the requests are delivered through <see cref="IClientCallbacks"/>.
    /// </summary>
    public interface IFacebookBridge
    {
        /// <summary>
        /// Initializes the bridge.
        /// </summary>
        /// <param name="clientCallbacks"></param>
        /// <param name="accessToken"></param>
        /// <param name="currentUserId"></param>
        /// <param name="logger"></param>
        void Initialize(IClientCallbacks clientCallbacks, string accessToken, string currentUserId, ILogger logger);
        /// <summary>
        /// Logs out.
        /// </summary>
        void Logout();

        /// <summary>
        /// The priority value orders the pictures that are waiting to download. The path value is
        /// where the picture at url is stored.
        /// </summary>
        void QueuePicture(string url, string path, int priority);

        void RequestAlbums(string userId);
        void RequestComments(string postId);
        void RequestEvents(string userId);
        void RequestFriends(string userId);
        /// <summary>
        /// The numPosts value limits how many posts are requested. The result arrives through
        /// RequestNewsFeedCallback.
        /// </summary>
        void RequestNewsFeed(int numPosts);
        void RequestNotifications();
        void RequestPage(string pageId);
        void RequestPicturesInAlbum(string albumId);
        /// <summary>
        /// The result arrives through UpdateUserCallback. Its infoComplete value says whether full
        /// info was returned.
        /// </summary>
        void RequestUser(string userId, bool wantsFullInfo);
        void RequestWall(string userId, int numPosts);

        /// <summary>
        /// The changeToLike value gives the target state, likes when true and unlikes when false.
        /// The result comes back through LikeOrUnlikePostCallback.
        /// </summary>
        void LikeOrUnlikePost(string postId, bool changeToLike);
        void MarkNotificationsAsRead(List<string> ids);
        void RsvpToEvent(string eventId, string reply);
        void SearchAllUsers(string query);
        /// <summary>
        /// The type value decides how target is read: news feed, wall or comment. The outcome
        /// returns through SubmitPostCallback with the same target and type.
        /// </summary>
        void SubmitPost(string postText, string target, PostSubmitType type);
        void UpdateStatus(string newStatus);
        /// <summary>
        /// The image is passed as raw bytes. UploadPictureCallback carries no arguments, so it does
        /// not report success or failure.
        /// </summary>
        void UploadPicture(byte[] rawImage, string description);
    }
}
