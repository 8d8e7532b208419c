/*
 * Collects users from a Facebook comments payload and reports errors from Facebook calls to the
 * client. ExctractUsersFromComments builds IGlueUser objects for each comment's sender and
 * recipients and passes any failure to HandleException. HandleException works under _callbackLock
 * and chooses a message box text from the message content or from the numeric code that
 * GetExceptionCode reads out of it. It then forwards the exception through _clientCallbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Facebook;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using Guid = System.Guid;

namespace LanriNia.Communicator.Facebook.Glue
{
    public partial class FacebookBridge : IFacebookBridge
    {
        #region Private members
        private readonly RequestLogger _logger = new RequestLogger();

        /// <summary>
        /// Returns an empty list when the payload has no data. Duplicates are kept, so someone who
        /// comments twice is listed twice.
        /// </summary>
        private List<IGlueUser> ExctractUsersFromComments(dynamic comments)
        {
            var users = new List<IGlueUser>();

            if (comments.data == null)
            {
                return users;
            }

            foreach (var comment in comments.data)
            {
                // Each user creation has its own try, so a malformed entry is reported and skipped
                // while the remaining comments are still read.
                try
                {
                    var commentFrom = UserFactory.Create(comment.from, false);
                    if (commentFrom != null)
                    {
                        users.Add(commentFrom);
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
                // A comment with no recipients still adds its sender.
                if (comment.to == null)
                {
                    continue;
                }
                foreach (var to in comment.to.data)
                {
                    try
                    {
                        var commentTo = UserFactory.Create(to, false);
                        if (commentTo != null)
                        {
                            users.Add(commentTo);
                        }
                    }
                    catch (Exception ex)
                    {
                        HandleException(ex);
                    }
                }
            }

            return users;
        }


        private void HandleException(Exception e)
        {
            // The check and the setting of _expiredTokenWarned both happen inside this lock, so
            // two threads cannot both show the session warning.
            lock (_callbackLock)
            {
                if (e is FacebookOAuthException && _clientCallbacks != null)
                {
                    if (e.Message.ToLower().Contains("session"))
                    {
                        // After the session warning has been shown once, later session errors
                        // return here and so skip ExceptionCallback as well.
                        if (_expiredTokenWarned)
                        {
                            return;
                        }

                        _clientCallbacks.ShowCommunicatorMessageBox("Facebook", "Facebook requires that you log in again. Go to Settings > Facebook Settings and select Setup in order to do so.");
                        _expiredTokenWarned = true;
                    }
                    else
                    {
                        int? exceptionCode = GetExceptionCode(e);
                        // An unknown code of exactly 100 shows no message box, but it still
                        // reaches ExceptionCallback below.
                        if (exceptionCode.HasValue && _knownExceptions.ContainsKey(exceptionCode.Value))
                        {
                            _clientCallbacks.ShowCommunicatorMessageBox("Facebook", _knownExceptions[exceptionCode.Value]);
                        }
                        else if (exceptionCode.HasValue == false || exceptionCode.Value != 100)
                        {
                            _clientCallbacks.ShowCommunicatorMessageBox("Facebook", "An error occurred when communicating with Facebook. Details: " + e.Message);
                        }
                    }
                }
                if (_clientCallbacks != null && e != null)
                {
                    _clientCallbacks.ExceptionCallback(e);
                }
            }
        }

        private int? GetExceptionCode(Exception e)
        {
            // The match includes the leading '#', and Substring(1) removes it. For example,
            // "(#190) Error" matches "#190", which parses to 190. Any single character may follow
            // '#', so "#a" fails to parse and gives null.
            var reg = new Regex("#(.\\d*)");
            Match m = reg.Match(e.Message);
            int code;
            if (m.Success && Int32.TryParse(m.Value.Substring(1), out code))
            {
                return code;
            }

            return null;
        }
        #endregion

    }

}
