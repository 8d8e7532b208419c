/*
 * Declares the receiving side of Facebook requests. An IFacebookBridge is handed an implementation
 * in Initialize and reports each request's outcome by calling the matching method here, so results
 * arrive later through this interface rather than as return values. Several callbacks carry the id
 * of the post, user, album or event concerned. ExceptionCallback and ShowCommunicatorMessageBox
 * carry errors and messages instead of request data.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.Contracts.Interfaces
{
    /// <summary>
    /// Callbacks with the results of the Facebook requests.
    /// </summary>
    public interface IClientCallbacks
    {
        void LikeOrUnlikePostCallback(string postId, bool likes);
        void RequestAlbumsCallback(bool success, string userId, List<string> albumIds);
        void RequestCommentsCallback(string postId, List<IGluePost> comments);
        void RequestEventsCallback(string userId, List<IGlueEvent> eventList);
        void RequestFriendsCallback(string userId, List<string> friends);

        /// <summary>
        /// Called with the news feed
        /// </summary>
        /// <param name="newsFeedPosts"></param>
        void RequestNewsFeedCallback(List<IGluePost> newsFeedPosts);

        /// <summary>
        /// Called with the notifications
        /// </summary>
        /// <param name="success"></param>
        /// <param name="facebookNotifications"></param>
        /// <param name="friendRequests"></param>
        void RequestNotificationsCallback(bool success, List<IGlueNotification> facebookNotifications,
                                                        List<string> friendRequests);

        /// <summary>
        /// Like RequestAlbumsCallback and RequestNotificationsCallback, this one sends a success
        /// flag beside its list; the other list callbacks have no such flag.
        /// </summary>
        void RequestPicturesCallback(bool success, string albumId, List<string> pictureIDs);

        void RequestWallCallback(string userId, List<IGluePost> wallPosts);
        void RsvpToEventCallback(bool success, string eventId);
        void UpdateAlbumCallback(IGlueAlbum album);
        void UpdateUserCallback(string userId, IGlueUser user, bool infoComplete);
        void UpdatePictureCallback(IGlueAlbumPicture picture);
        void UpdateStatusCallback(string loggedInUserId);
        void UploadPictureCallback();
        void SearchAllUsersCallback(List<string> users);
        /// <summary>
        /// Takes the same target and PostSubmitType that IFacebookBridge.SubmitPost takes.
        /// </summary>
        void SubmitPostCallback(string target, PostSubmitType type);
        void ExceptionCallback(Exception e);
        void ShowCommunicatorMessageBox(string callerName, string message);
    }
}

namespace LanriNia.Communicator.Facebook.Contracts
{
    /// <summary>
    /// Shared by SubmitPost and SubmitPostCallback to say where a post was submitted.
    /// </summary>
    public enum PostSubmitType
    {
        NewsFeed,
        Wall,
        Comment
    };
}
