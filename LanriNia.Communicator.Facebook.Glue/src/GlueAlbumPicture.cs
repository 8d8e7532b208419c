/*
 * Holds one picture's id, owner, description, creation time and URL array, all set by the
 * constructor and read-only outside the class. The array is stored as passed, so the caller and
 * this object share the same instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
	/// <summary>
	/// Einfacher Container für Albumdaten
	/// </summary>
	internal class GlueAlbumPicture : IGlueAlbumPicture
	{
	    public GlueAlbumPicture(string pictureId, string owner, string description, DateTime created, string[] pictureUrls)
		{
			PictureId = pictureId;
			Owner = owner;
			Description = description;
			Created = created;
			PictureUrls = pictureUrls;
		}

	    public string PictureId { get; private set; }
	    public string Owner { get; private set; }
	    public string Description { get; private set; }
	    public DateTime Created { get; private set; }
	    public string[] PictureUrls { get; private set; }
	}
}
