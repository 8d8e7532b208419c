/*
 * Tracks one scroll position per on-screen list, keyed by strings that the *Identifier methods
 * build from a list kind and an id. DoScroll only moves the stored number, even past either end.
 * GetRequestedPosition clamps it on read and writes the clamped value back, and GetItemIndex uses
 * that result to map a button slot to an item. Two lists that produce the same identifier share
 * one position.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Engine.Scroll
{
	class ScrollManager
	{
		#region Private vars
		private readonly Dictionary<string, int> _requestedPosition = new Dictionary<string, int>();
		#endregion

		#region Public methods
		public int GetItemIndex(int onScreenIndex, int itemCount,
		                        int numOnscreenButtons, string identifier)
		{
			// With 20 items, 5 buttons and offset 15, slot 4 maps to item 19. With 3 items the
			// offset is 0, so slots 3 and 4 return -1, meaning the button is empty.
			var offset = GetRequestedPosition(itemCount, numOnscreenButtons, identifier);

			if (offset + onScreenIndex < itemCount)
				return offset + onScreenIndex;

			return -1;
		}

		public int GetRequestedPosition(int itemCount, int numOnscreenButtons, string identifier)
		{
			if (_requestedPosition.ContainsKey(identifier) == false)
				_requestedPosition[identifier] = 0;

			if (_requestedPosition[identifier] < 0)
				_requestedPosition[identifier] = 0;

			// A list shorter than the screen always starts at 0. Otherwise the largest start is
			// itemCount minus numOnscreenButtons; for example, with 20 items and 5 buttons a
			// stored 17 becomes 15.
			if (itemCount < numOnscreenButtons)
				_requestedPosition[identifier] = 0;
			else if (_requestedPosition[identifier] > (itemCount - numOnscreenButtons))
				_requestedPosition[identifier] = itemCount - numOnscreenButtons;

			return _requestedPosition[identifier];
		}

		public void DoScroll(ScrollType scrollDirection, int customNumber, int uiListSize, string identifier)
		{
			// No clamping happens here. For example, NAVIGATE_UP by 2 from position 0 stores -2,
			// and the next GetRequestedPosition resets it to 0.
			if (_requestedPosition.ContainsKey(identifier) == false)
				_requestedPosition[identifier] = 0;

			switch (scrollDirection)
			{
				case ScrollType.NAVIGATE_DOWN:
					_requestedPosition[identifier] += customNumber;
					break;
				case ScrollType.NAVIGATE_UP:
					_requestedPosition[identifier] -= customNumber;
					break;
				case ScrollType.PAGE_DOWN:
					_requestedPosition[identifier] += uiListSize;
					break;
				case ScrollType.PAGE_UP:
					_requestedPosition[identifier] -= uiListSize;
					break;
				case ScrollType.CUSTOM:
					_requestedPosition[identifier] = customNumber;
					break;
				case ScrollType.MAX_POSITION:
					// The next read clamps int.MaxValue down to the start of the last full screen
					// of items.
					_requestedPosition[identifier] = int.MaxValue;
					break;
				default:
					_requestedPosition[identifier] = 0;
					break;
			}
		}

		public string FriendListIdentifier(string userId)
		{ return string.Format("friendlist|{0}", userId); }
		public string FriendSearchListIdentifier()
		{ return "friendsearchlist"; }
		public string UserSearchListIdentifier()
		{ return "usersearchlist"; }

		public string ProfileInfoIdentifier(string userId)
		{ return string.Format("profileinfo|{0}", userId); }

		public string EventInfoIdentifier(string eventId)
		{ return string.Format("eventinfo|{0}", eventId); }
		public string EventMemberIdentifier(string eventId)
		{ return string.Format("eventmember|attending|{0}", eventId); }

		public string PostListIdentifier(FacebookDocument.PostListTypes type, PostItem post, string userId, EventItem eventItem)
		{
			switch (type)
			{
				case FacebookDocument.PostListTypes.Comments:
				case FacebookDocument.PostListTypes.CommentsEmbeddedFirstPost:
					// Paired list types map to one key, so a plain view and an embedded view of
					// the same list keep one position. A null post or event gives an empty id,
					// such as "comments|".
					return string.Format("comments|{0}", post != null ? post.ParentId : string.Empty);
				case FacebookDocument.PostListTypes.Wall:
				case FacebookDocument.PostListTypes.WallEmbeddedComments:
					return string.Format("wall|{0}", userId);
				case FacebookDocument.PostListTypes.EventWall:
				case FacebookDocument.PostListTypes.EventWallEmbeddedComments:
					return string.Format("eventwall|{0}", eventItem != null ? eventItem.Id : string.Empty);
				default:
					// Every other list type shares the single news feed position.
					return string.Format("newsfeed");
			}
		}

		public string ActivePostIdentifier(PostItem post)
		{ return string.Format("activepost|{0}", post != null ? post.PostId : string.Empty); }

		public string AlbumThumbnailIdentifier(string userId)
		{ return string.Format("albumthumbnail|{0}", userId); }

		public string PictureThumbnailIndentifier(string albumId)
		{ return string.Format("picturethumbnail|{0}", albumId ?? string.Empty); }

		public string NotificationsIdentifier()
		{ return "notifications"; }

		public string EventListIdentifier(string userId)
		{ return string.Format("eventlist|{0}", userId); }
		#endregion
	}
}
