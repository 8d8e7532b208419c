using System;
using System.Collections.Generic;
using System.IO;
using Facebook;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    public partial class FacebookBridge : IFacebookBridge
    {
        /// <summary>
        /// Asynchronous method that likes or unlikes a post on Facebook
        /// </summary>
        /// <param name="parameter">Dictionary[STRING, OBJECT] | Must be in the format <postID as STRING, "likes" as BOOL>, where the BOOL is set to true when trying to like a post, and false when trying to unlike</param>

        private void LikeOrUnlikePostAsync(object parameter)
        {
            // The parameter must be a Dictionary<string, object> holding "postID" (string) and
            // "likes" (bool); a missing key throws KeyNotFoundException and a wrong type throws
            // InvalidCastException, both outside the try block.
            var parameters = (Dictionary<string, object>)parameter;
            var postID = (string)parameters["postID"];
            var likes = (bool)parameters["likes"];

            var url = string.Format("/{0}/likes", postID);
            object result = null;

            try
            { 
                // A true "likes" issues a POST and a false one a DELETE against the same
                // /{postID}/likes path.
                result =  likes ? _facebookClient.Post(url, null) : _facebookClient.Delete(url);
            }
            catch (Exception e)
            {
                // On unlike, we're going to get an exception back because there is a bug in the FB sdk and it's looking for a response
                // where as FB's /likes endpoint just contains a status code of "200 OK" without an actual result. To get around this
                // we ignore the exception.
                if (likes)
                {
                    HandleException(e);
                }
            }

            lock (_callbackLock)
            {
                // The callback fires only when the SDK returned a result, so a failed like, or an
                // unlike whose exception was swallowed above, never reaches the client.
                if (_clientCallbacks == null || result == null)
                    return;
                _clientCallbacks.LikeOrUnlikePostCallback(postID, likes);
            }
        }

        /// <summary>
        /// Asynchronous method that marks an unread notification as read
        /// </summary>
        /// <param name="parameter">string (notification ID)</param>
        private void MarkNotificationsAsReadAsync(object parameter)
        {
            var notificationID = (string)parameter;

            var updateParams = new Dictionary<string, object>();
            // Setting "unread" to false marks the notification as read; no callback is made on
            // success or failure.
            updateParams["unread"] = false;

            try
            {
                _facebookClient.Post(notificationID, updateParams);

            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Asynchronous method that RSVPs a user to a specified event
        /// </summary>
        /// <param name="parameters">Object with the members eventID (STRING) and reply (STRING)</param>
        private void RsvpToEventAsync(object parameters)
        {
            // The parameter is read through dynamic binding, so any object exposing eventID and
            // reply members works; a missing member throws a RuntimeBinderException before the try
            // block.
            var eventID = (string)((dynamic)parameters).eventID;
            var rsvp = (string)((dynamic)parameters).reply;
            // The reply string becomes the last path segment, so it must name a valid RSVP
            // endpoint; for example an eventID of "123" and a reply of "attending" post to
            // /123/attending.
            var url = string.Format("/{0}/{1}", eventID, rsvp);

            // Track the success/failure of the RSVP.
            var success = true;
            try
            {
                _facebookClient.Post(url, null);
            }
            catch (Exception e)
            {
                HandleException(e);
                success = false;
            }

            lock (_callbackLock)
            {
                // Only a successful RSVP reaches the client, so RsvpToEventCallback is always
                // passed true; failures are reported through HandleException alone.
                if (_clientCallbacks == null || !success)
                    return;

                _clientCallbacks.RsvpToEventCallback(success, eventID);
            }
        }

        /// <summary>
        /// Method which makes a request to Facebook for users that match the 
        /// filter criteria, and passes the results to the client callbacks.
        /// </summary>
        /// <param name="param">The search criteria (Human readable filter). 
        /// Ex: "Friends who live in Orange County Employees of Acme Corporation".
        /// </param>
        private void SearchAllUsersAsync( object param )
        {
            var filterExpression = (string)param;
            var parameters = new Dictionary<string, object>();
            parameters["q"] = filterExpression;
            // At most 100 matches are requested per search.
            parameters["limit"] = "100";
            parameters["type"] = "user";

            dynamic result = null;
            try
            {
                result = _facebookClient.Get("search", parameters);
            }
            catch (Exception e)
            {
                HandleException(e);
            }

            // When the request fails nothing is sent to the client, not even an empty result list.
            if (result != null)
            {
                List<string> IDs = new List<string>();
                List<IGlueUser> users = new List<IGlueUser>();
                // Each result is added to both lists in the same order, so IDs[i] always names
                // users[i].
                foreach (dynamic friend in result.data)
                {
                    IDs.Add( friend.id );
                    users.Add( UserFactory.Create( friend, false ) );
                }

                lock( _callbackLock )
                {
                    if( _clientCallbacks == null )
                        return;
                    // Every user is pushed to the client before SearchAllUsersCallback, so the IDs
                    // it receives can be resolved against users already sent.
                    foreach( var IGlueUser in users )
                    {
                        // Pass false since we haven't loaded images at this point.
                        // Later on we'll call SearchAllUsersCallback where we'll pass the list of user IDs and we'll look the users
                        // up in this manner.
                        _clientCallbacks.UpdateUserCallback( IGlueUser.UserId, IGlueUser, false );
                    }
                    _clientCallbacks.SearchAllUsersCallback( IDs );
                }

            }
        }

        /// <summary>
        /// Asynchronous method that submits a post to a user's feed.
        ///
        /// The parameter is expected to be in the format:
        /// string message, string to, PostSubmitType type
        ///
        /// Contract designates what string match the PostSubmitType enum.
        ///
        /// </summary>
        /// <param name="parameter">Dictionary[STRING, OBJECT] | Must be in the format <message as STRING, "to" as STRING, PostSubmitType as PostSubmitType> </param>
        private void SubmitPostAsync(object parameter)
        {
            var parameters = (Dictionary<string, object>) parameter;
            var message = (string)(parameters)["message"];
            var to = (string)(parameters)["to"];
            var type = (PostSubmitType)(parameters)["type"];

            Dictionary<string, object> data = new Dictionary<string, object>
                { { "message", message } };

            // Use feed for NewsFeed and Wall submit types
            // Use comments for Comment submit types
            string url;
            switch( type )
            {
                case PostSubmitType.NewsFeed:
                case PostSubmitType.Wall:
                    url = string.Format("/{0}/feed", to);
                    break;
                case PostSubmitType.Comment:
                    url = string.Format("/{0}/comments", to);
                    break;
                // Any type other than NewsFeed, Wall or Comment leaves the path empty, and the post
                // is still sent with it.
                default:
                    url = string.Empty;
                    break;
            }

            try
            {
                _facebookClient.Post(url, data);
            }
            catch (Exception e)
            {
                HandleException(e);
            }

            // The two-second pause runs on every call, including after a failed post, so the
            // client callback is always delayed by at least that long.
            Thread.Sleep(2000); // wait for 2 seconds

            lock (_callbackLock)
            {
                // SubmitPostCallback fires even when the post failed, so the client cannot tell
                // success from failure here.
                if (_clientCallbacks == null)
                    return;
                _clientCallbacks.SubmitPostCallback(to, type);
            }
        }

        /// <summary>
        /// Updates the logged-in user's status, then calls the async completion delegate with the user's ID
        /// </summary>
        /// <param name="parameter">OBJECT (the status update as a string)</param>
        private void UpdateStatusAsync(object parameter)
        {
            // The user ID is captured before the request; it is nulled on failure so the check
            // under the lock suppresses the callback.
            var userId = _currentUserId;

            var updateParams = new Dictionary<string, object>
                {                                         
                   { "message", (string)parameter }
                };

            Dictionary<string,object> r = updateParams;
            _logger.BeginRequest("UpdateStatus");
            try
            {
                _facebookClient.Post("me/feed", r );
            }
            catch (Exception ex)
            {
                HandleException(ex);
                userId = null;
            }

            // EndRequest runs on both the success and failure paths, so every BeginRequest is
            // paired with an end.
            _logger.EndRequest();
            lock (_callbackLock)
            {
                if (_clientCallbacks == null || userId == null)
                    return;

                _clientCallbacks.UpdateStatusCallback(userId);
            }
        }

    }
}
