/*
 * Fetches a Facebook profile and picture on a background thread and passes the built user to the
 * client callback. The profile request asks for metadata, which selects the picture size, and the
 * picture response is attached to the profile before UserFactory builds the user. OAuth error 100
 * falls back to RequestPageAsync; other errors go to HandleException.
 */
using System;
using System.Dynamic;
using System.Globalization;
using Facebook;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    public partial class FacebookBridge : IFacebookBridge
    {
        #region Request in background threads

        private void RequestUserAsync(object parameter)
        {
            // The parameter must expose first (the id) and second (the posts flag); these dynamic
            // reads sit outside the try, so a wrong shape throws to the caller.
            string userId = ((dynamic)parameter).first;
            bool requestPosts = ((dynamic)parameter).second;

            _logger.BeginRequest("User");

            IGlueUser receivedUser = null;
            try
            {
                //get required fields
                string fields;
                if (requestPosts)
                {
                    fields = "name,posts," + UserFactory.InfoFields;
                }
                else
                {
                    fields = "name";
                }
                dynamic parameters = new ExpandoObject();
                parameters.fields = fields;

                // Metadata is requested so that result.metadata.type can be checked below.
                parameters.metadata = "1";

                // get the basic profile
                dynamic result = _facebookClient.Get(userId.ToString(CultureInfo.InvariantCulture), parameters);

                // get the facebook-sized picture
                parameters = new ExpandoObject();
                // Objects whose metadata type is "application" get the small picture; all others
                // get the large one.
                if (result != null && result.metadata != null && result.metadata.type == "application")
                {
                    parameters.type = "small";
                }
                else
                {
                    parameters.type = "large";
                }
                parameters.redirect = "false";
                result.picture = _facebookClient.Get(userId + "/picture", parameters);

                receivedUser = UserFactory.Create(result, requestPosts);
            }
            catch (FacebookOAuthException oauthEx)
            {
                if (oauthEx.ErrorCode == 100)
                {
                    // Error 100 retries the id as a page; receivedUser stays null, so no user
                    // callback fires here.
                    RequestPageAsync(userId);
                }
                else
                {
                    HandleException(oauthEx);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            // Both catch blocks swallow their exceptions, so EndRequest runs on every path that
            // enters the try.
            _logger.EndRequest();
            lock (_callbackLock)
            {
                // With no callbacks registered, the fetched user is dropped.
                if (_clientCallbacks == null) return;
                if (receivedUser != null)
                {
                    _clientCallbacks.UpdateUserCallback(receivedUser.UserId, receivedUser, true);
                }
            }
        }

        #endregion
    }
}
