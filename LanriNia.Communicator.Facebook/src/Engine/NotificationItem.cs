/*
 * Holds one notification copied from an IGlueNotification and formats it as its local time
 * followed by its text.
 */
using System;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Engine
{
	class NotificationItem
	{
		#region Constructor
		public NotificationItem()
		{}

		public NotificationItem(IGlueNotification glueNotification)
		{
			NotificationText = glueNotification.NotificationText;
			Id = glueNotification.Id;
			TimeStamp = glueNotification.Timestamp;
			Unread = glueNotification.Unread;
		}
		#endregion

		#region Public properties
		public string NotificationText { get; set; }
		public string Id { get; set; }
		public long TimeStamp { get; set; }
		public bool Unread { get; set; }
		#endregion

		public override string ToString()
		{
			// TimeStamp counts seconds since 1970, and the unspecified-kind base is read as UTC.
			// For example, 86400 is 1970-01-02 00:00 UTC, shown in local time. No hours are
			// subtracted here.
			DateTime time = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(TimeStamp).ToLocalTime();
			string message = NotificationText;
			return String.Format("{0}: {1}", time, message);
		}
	}
}
