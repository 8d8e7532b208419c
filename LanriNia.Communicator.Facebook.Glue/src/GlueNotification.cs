/*
 * Holds one notification's text, id, timestamp and unread flag. These are filled either by the
 * four-argument constructor or, after the empty constructor, through setters that only this
 * assembly can use.
 */
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal class GlueNotification : IGlueNotification
    {
		public GlueNotification()
		{ }

		public GlueNotification(string notificationText, string id, long timestamp, bool unread)
		{
			NotificationText = notificationText;
			Id = id;
			Timestamp = timestamp;
			Unread = unread;
		}

		public string NotificationText { get; internal set; }
		public string Id { get; internal set; }
		public long Timestamp { get; internal set; }
		public bool Unread { get; internal set; }
    }
}
