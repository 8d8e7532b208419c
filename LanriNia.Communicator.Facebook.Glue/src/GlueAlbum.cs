/*
 * Holds an album's id, name, description, owner and picture URLs, all set once by the constructor
 * and read-only outside it. GetAlbumCover repackages the album as a picture.
 */
using System;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
	/// <summary>
	/// Einfacher Container für Albumdaten
	/// </summary>
	internal class GlueAlbum : IGlueAlbum
	{
	    public GlueAlbum(string albumId, string name, string description, string owner, string[] pictureUrls)
		{
			AlbumId = albumId;
			Name = name;
			Description = description;
			Owner = owner;
			PictureUrls = pictureUrls;
		}

		public string AlbumId { get; private set; }
		public string Name { get; private set; }
		public string Description { get; private set; }
		public string Owner { get; private set; }
		public string[] PictureUrls { get; private set; }

		/// <summary>
		/// The cover has an empty picture id and a default DateTime, and it shares this album's
		/// PictureUrls array rather than a copy.
		/// </summary>
		internal GlueAlbumPicture GetAlbumCover()
		{
			return new GlueAlbumPicture(string.Empty, Owner, Description, new DateTime(), PictureUrls);
		}

	}
}
