using System;
using System.Collections.Generic;
using System.Threading;
using LanriNia.Communicator.Facebook.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Glue;
using Xunit;

namespace Tests.Facebook
{
    public class FacebookBridgeTests
    {
        [Fact]
        public void NewsFeedRequestWithNobodySignedInIsReportedThroughTheCallbacks()
        {
            var callbacks = new RecordingCallbacks();
            var bridge = new FacebookBridge();
            bridge.Initialize(callbacks, "no-token", "1001", callbacks);

            bridge.RequestNewsFeed(10);

            Assert.True(callbacks.ExceptionReported.WaitOne(10000));
            Assert.Null(callbacks.NewsFeed);
            Assert.Empty(callbacks.Messages);
        }

        [Fact]
        public void PostToAFriendsWallIsRefusedWithAMessage()
        {
            var callbacks = new RecordingCallbacks();
            var bridge = new FacebookBridge();
            bridge.Initialize(callbacks, "no-token", "1001", callbacks);

            bridge.SubmitPost("Hello", "2002", PostSubmitType.Wall);

            Assert.Single(callbacks.Messages);
            Assert.Contains("friends wall", callbacks.Messages[0]);
        }

        [Fact]
        public void EventsAreRequestedForTheGivenUser()
        {
            var callbacks = new RecordingCallbacks();
            var bridge = new FacebookBridge();
            bridge.Initialize(callbacks, "no-token", "1001", callbacks);

            bridge.RequestEvents("2002");

            Assert.True(callbacks.ExceptionReported.WaitOne(10000));
            Assert.Contains("'2002/events'", callbacks.Reported.Message);
        }

        private class RecordingCallbacks : IClientCallbacks, ILogger
        {
            public readonly ManualResetEvent ExceptionReported = new ManualResetEvent(false);
            public readonly List<string> Messages = new List<string>();
            public List<IGluePost> NewsFeed;
            public Exception Reported;

            public void ExceptionCallback(Exception e) { Reported = e; ExceptionReported.Set(); }
            public void ShowCommunicatorMessageBox(string callerName, string message) { Messages.Add(message); }
            public void RequestNewsFeedCallback(List<IGluePost> newsFeedPosts) { NewsFeed = newsFeedPosts; }
            public void Error(string message) { }
            public void LikeOrUnlikePostCallback(string postId, bool likes) { }
            public void RequestAlbumsCallback(bool success, string userId, List<string> albumIds) { }
            public void RequestCommentsCallback(string postId, List<IGluePost> comments) { }
            public void RequestEventsCallback(string userId, List<IGlueEvent> eventList) { }
            public void RequestFriendsCallback(string userId, List<string> friends) { }
            public void RequestNotificationsCallback(bool success, List<IGlueNotification> facebookNotifications, List<string> friendRequests) { }
            public void RequestPicturesCallback(bool success, string albumId, List<string> pictureIDs) { }
            public void RequestWallCallback(string userId, List<IGluePost> wallPosts) { }
            public void RsvpToEventCallback(bool success, string eventId) { }
            public void UpdateAlbumCallback(IGlueAlbum album) { }
            public void UpdateUserCallback(string userId, IGlueUser user, bool infoComplete) { }
            public void UpdatePictureCallback(IGlueAlbumPicture picture) { }
            public void UpdateStatusCallback(string loggedInUserId) { }
            public void UploadPictureCallback() { }
            public void SearchAllUsersCallback(List<string> users) { }
            public void SubmitPostCallback(string target, PostSubmitType type) { }
        }
    }
}
