/*
 * Holds the plugin's cached data as one serializable object. Most members map a string id to a
 * CachedObject wrapping either a list of ids or a single item, so the id lists can be resolved
 * through the matching Known* tables. [Serializable] only lets the container be saved whole if
 * every type it holds is serializable too.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.Engine
{
	[Serializable]
	class ClientCacheContainer
	{
		public Dictionary<string, CachedObject<List<string>>> UserAlbums { get; set; }
		public Dictionary<string, CachedObject<List<string>>> PicturesInAlbums { get; set; }
		public Dictionary<string, CachedObject<Album>> KnownAlbums { get; set; }
		public Dictionary<string, CachedObject<AlbumPicture>> KnownPictures { get; set; }
		
		public Dictionary<string, CachedObject<List<string>>> Friends { get; set; }
		public Dictionary<string, CachedObject<FacebookUser>> KnownUsers { get; set; }
		public CachedObject<List<PostItem>> NewsFeed { get; set; }
		public Dictionary<string, CachedObject<List<PostItem>>> WallPosts { get; set; }
		public Dictionary<string, CachedObject<List<PostItem>>> Comments { get; set; }
		/// <summary>
		/// Unlike the other tables, KnownPosts stores posts directly, with no CachedObject wrapper,
		/// and NewsFeed is a single entry rather than a keyed table.
		/// </summary>
		public Dictionary<string, PostItem> KnownPosts { get; set; }
		public Dictionary<string, CachedObject<List<EventItem>>> Events { get; set; }

	}
}
