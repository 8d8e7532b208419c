/*
 * Fetches a user's events, friends, news feed and wall from the Graph API through _facebookClient
 * and hands the results to the registered client callbacks. Each method unpacks its object
 * argument, wraps the network call between _logger.BeginRequest and _logger.EndRequest, and passes
 * exceptions to HandleException. It then enters _callbackLock and delivers results only if
 * _clientCallbacks is still non-null. Events take two requests: a listing of ids, then one batch
 * fetch of details for those ids. Friends, news feed and wall push each user through
 * UpdateUserCallback before the list callback.
 */
#region // Usings // //

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

using Facebook;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

#endregion

namespace LanriNia.Communicator.Facebook.Glue
{
    public partial class FacebookBridge : IFacebookBridge
    {
        private void RequestEventsAsync(object param)
        {
            string userId = (string)param;
            // A null or empty id makes no request and no callback.
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            // Stays null if the first Get throws, so the check below fails and no callback is
            // made.
            dynamic resultFilter = null;
            _logger.BeginRequest("Events");
            try
            {
                resultFilter = _facebookClient.Get(userId + "/events");
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            _logger.EndRequest();

            Dictionary<string, GlueEvent> glueEvents;
            string eventIds;
            Dictionary<string, object> facebookParameters;
            dynamic result;
            List<IGlueEvent> events;

            // Results are only delivered when the response is an object whose data member is an
            // array.
            if (resultFilter is JsonObject && (resultFilter.data is JsonArray))
            {
                glueEvents = new Dictionary<string, GlueEvent>();
                // InitFields fills glueEvents keyed by event id and returns the id list for the
                // batch request; if that list is empty, the detail request is skipped and the
                // events are still delivered.
                eventIds = EventFactory.InitFields((JsonArray)resultFilter.data, ref glueEvents);
                if (!string.IsNullOrEmpty(eventIds))
                {
                    // An empty path with an "ids" parameter asks for all listed events in one
                    // call, with the detail fields given here.
                    facebookParameters = new Dictionary<string, object> 
                    {
                        { "ids", eventIds },
                        { "limit", "50" }, // Max item in 1 page
                        { "fields", "owner,name,description,start_time,end_time,place,attending,picture"}
                    };

                    result = null;
                    try { result = _facebookClient.Get(String.Empty, facebookParameters); }
                    catch (Exception ex)
                    {
                        HandleException(ex);
                    }

                    // If the detail request fails, result stays null and the events keep only what
                    // InitFields set from the listing.
                    if (result is JsonObject)
                    {
                        EventFactory.FillFields((JsonObject)result, ref glueEvents);
                    }
                }

                events = new List<IGlueEvent>();
                foreach (string eventId in glueEvents.Keys)
                {
                    events.Add(glueEvents[eventId]);
                }
                // Ascending by StartTime; List.Sort is not stable, so events with equal start
                // times may come out in any order.
                events.Sort(delegate(IGlueEvent e1, IGlueEvent e2)
                {
                    return e1.StartTime.CompareTo(e2.StartTime);
                });

                // The null check and the callback run under the same lock, so code that also takes
                // _callbackLock cannot change _clientCallbacks between them.
                lock (_callbackLock)
                {
                    if (_clientCallbacks == null)
                    {
                        return;
                    }

                    _clientCallbacks.RequestEventsCallback(userId, events);
                }
            }
        }

        private void RequestFriendsAsync(object parameter)
        {
            // The argument must expose a userID member; dynamic binding throws at run time
            // otherwise.
            string userId = ((dynamic)parameter).userID;
            string userIdCurrent = _currentUserId;
            List<IGlueUser> glueUsers = new List<IGlueUser>();
            Dictionary<string, object> glueParameter = new Dictionary<string, object>();
            bool hasExceptionRequest = false;

            _logger.BeginRequest("Friendslist");
            try
            {
                // Friends are only fetched for the current user; for any other id glueUsers stays
                // empty and an empty list is still delivered.
                if (userId == userIdCurrent) // Authentication required
                {
                    glueParameter["fields"] = "name";

                    // GetAllPages follows paging, and each returned item becomes a user via
                    // UserFactory.Create.
                    var pages = _facebookClient.GetAllPages(@"me/friends", glueParameter);
                    foreach (dynamic page in pages)
                    {
                        glueUsers.Add(UserFactory.Create(page, false));
                    }
                }

            }
            catch (Exception ex)
            {
                // Every failure, including the ignored ErrorType "110", sets this flag, so no
                // callback is made at all, even for pages already read.
                hasExceptionRequest = true;
                if (!(ex is FacebookApiException))
                {
                    HandleException(ex);
                }
                else
                {
                    if ((ex as FacebookApiException).ErrorType == "110") { } // Temporarily ignore
                    else
                    {
                        HandleException(ex);
                    }
                }
            }
            _logger.EndRequest();

            lock (_callbackLock)
            {
                if (_clientCallbacks == null)
                {
                    return;
                }

                List<string> userIds = new List<string>();
                if (!hasExceptionRequest)
                {
                    foreach (IGlueUser user in glueUsers)
                    {
                        userIds.Add(user.UserId);
                        // Each user is pushed before the id list, so the client already has user
                        // details when RequestFriendsCallback arrives.
                        _clientCallbacks.UpdateUserCallback(user.UserId, user, false);
                    }
                    _clientCallbacks.RequestFriendsCallback(userId, userIds);
                }
            }
        }

        private void RequestNewsFeedAsync(object parameter)
        {
            // The argument is converted through dynamic to int; a value that cannot convert throws
            // here, before the request is logged.
            int numPosts = (dynamic)parameter;

            Dictionary<string, object> glueParameter = new Dictionary<string, object>();
            // Invariant culture keeps the limit in plain digits whatever the thread culture is.
            glueParameter["limit"] = numPosts.ToString(CultureInfo.InvariantCulture);
            glueParameter["fields"] = "from,to,message,type,name,caption,description,comments.summary(true).filter(stream).limit(0),likes.limit(25)";

            _logger.BeginRequest("NewsFeed");
            List<IGluePost> glueCollection;
            List<IGlueUser> glueUsers;
            try
            {
                dynamic result = _facebookClient.Get(@"me/home", glueParameter);

                glueCollection = ExctractPostsFromFeed(result);

                glueUsers = ExctractUsersFromFeed(result);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                // A null post list makes delivery skip RequestNewsFeedCallback, while the empty
                // user list lets the update loop run zero times.
                glueCollection = null;
                glueUsers = new List<IGlueUser>();
            }
            _logger.EndRequest();

            lock (_callbackLock)
            {
                if (_clientCallbacks == null)
                {
                    return;
                }
                foreach (IGlueUser user in glueUsers)
                {
                    _clientCallbacks.UpdateUserCallback(user.UserId, user, false);
                }

                if (glueCollection != null)
                {
                    _clientCallbacks.RequestNewsFeedCallback(glueCollection);
                }
            }
        }

        /// <summary>
        /// Same flow as RequestNewsFeedAsync, but reads the given user's feed; the argument must
        /// expose userID and numPosts.
        /// </summary>
        private void RequestWallAsync(object param)
        {
            string userId = ((dynamic)param).userID;
            int numPosts = ((dynamic)param).numPosts;

            Dictionary<string, object> glueParameter = new Dictionary<string, object>();
            glueParameter["limit"] = numPosts.ToString(CultureInfo.InvariantCulture);
            glueParameter["fields"] = "from,to,message,type,name,caption,description,comments.summary(true).filter(stream).limit(0),likes.limit(25)";

            _logger.BeginRequest("Wall");
            List<IGluePost> glueCollection;
            List<IGlueUser> glueUsers;
            try
            {
                dynamic result = _facebookClient.Get(userId + "/feed", glueParameter);

                glueCollection = ExctractPostsFromFeed(result);

                glueUsers = ExctractUsersFromFeed(result);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                // As with the news feed, failure skips RequestWallCallback and sends no user
                // updates.
                glueCollection = null;
                glueUsers = new List<IGlueUser>();
            }
            _logger.EndRequest();

            lock (_callbackLock)
            {
                if (_clientCallbacks == null)
                {
                    return;
                }
                foreach (IGlueUser user in glueUsers)
                {
                    _clientCallbacks.UpdateUserCallback(user.UserId, user, false);
                }

                if (glueCollection != null)
                {
                    _clientCallbacks.RequestWallCallback(userId, glueCollection);
                }
            }
        }
    }
}
