/*
 * Fetches a post's comments and the user's notifications from the Graph API and passes the results
 * to the registered client callbacks. Each method catches any exception through HandleException,
 * then takes _callbackLock and returns quietly when no callbacks are registered. Comments yield
 * user updates before the comment list, and notifications are sent newest first with a success
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using Facebook;

namespace LanriNia.Communicator.Facebook.Glue
{
	public partial class FacebookBridge : IFacebookBridge
	{
		#region Private Methods
		
		private void RequestCommentsAsync (dynamic param)
		{
			// The thread parameter must hold the post id as a string, or this dynamic conversion
			// fails at run time.
			string postId = param;

			dynamic parameters = new ExpandoObject();
			parameters.limit = "1000";
			parameters.filter = "stream";
			
			List<IGluePost> postList = new List<IGluePost>();
			
			_logger.BeginRequest("Comments for " + postId);

			List<IGlueUser> userList;
			
			try
			{
				var returnedJson = _facebookClient.Get(postId + "/comments", parameters);
				
				PostItemFactory.CreateComments(postId, returnedJson, ref postList);
				
				userList = ExctractUsersFromComments(returnedJson);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				
				// A null list means failure, so no comments callback is sent, and the empty user
				// list makes the loop below do nothing.
				postList = null;
				userList = new List<IGlueUser>();
			}
			
			_logger.EndRequest();
			
			lock (_callbackLock)
			{
				if (_clientCallbacks == null) return;
			
				foreach (var user in userList)
				{
					_clientCallbacks.UpdateUserCallback(user.UserId, user, false);
				}
				
				if (postList != null)
				{
					_clientCallbacks.RequestCommentsCallback(postId, postList);
				}
			}
		}
		
		
		private void RequestNotificationsAsync (object dummy)
		{
			dynamic returnedJson = null;
			
			try
			{
				var param = new Dictionary<string, object>()
				{
					{"fields", "id,title,updated_time,unread,from"},
					{"date_format", "U"}
				};
				// The date_format value U asks for Unix timestamps, which ParseFieldToLong reads
				// as numbers.
				returnedJson = _facebookClient.Get("me/notifications", param);
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
			
			_logger.EndRequest();
			
			List<IGlueNotification> notifications = new List<IGlueNotification>();
			// No user ids are gathered here, so the callback always gets this list empty.
			List<string> userList = new List<string>();
			
			if (returnedJson != null)
			{			
				foreach (var item in returnedJson.data)
				{
					var jsObj = (JsonObject)item;
					
					var notification = new GlueNotification();
					
					foreach (var key in jsObj.GetDynamicMemberNames())
					{
						switch (key)
						{
							case "id":
								notification.Id = (string)jsObj[key];
								break;
							case "unread":
								notification.Unread = TypeCaster.ParseFieldToBool(jsObj[key]);
								break;
							case "title":
								notification.NotificationText = TypeCaster.ParseFieldToString(jsObj[key]);
								break;
							case "updated_time":
							{
								long timestamp = TypeCaster.ParseFieldToLong(jsObj[key]);
								// When updated_time parses to 0, created_time is used instead, so
								// updated 0 and created 1700 gives 1700.
								notification.Timestamp = (timestamp == 0) ? TypeCaster.ParseFieldToLong(jsObj["created_time"]) : timestamp;
							}
							break;
						}
					}
					
					notifications.Add(notification);
				}
				
				// Newest first, so timestamps 300 and 500 come out as 500, 300.
				notifications = (from n in notifications
												orderby n.Timestamp descending
                        select n).ToList();
                        
				lock (_callbackLock)
				{
					if (_clientCallbacks == null) return;
				
					_clientCallbacks.RequestNotificationsCallback(true, notifications, userList);
				}
			}
			else
			{
				lock (_callbackLock)
				{
					if (_clientCallbacks == null) return;
				
					// A failed fetch reports false with null lists rather than an empty result.
					_clientCallbacks.RequestNotificationsCallback(false, null, null);
				}
			}
		}
		#endregion
	}	
}
