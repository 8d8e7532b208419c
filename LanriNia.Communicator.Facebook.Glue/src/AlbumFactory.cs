/*
 * Builds a GlueAlbum list from a Facebook JSON object, one entry per member, reading each album's
 * fields through dynamic access.
 */
using System.Linq;
using System.Collections.Generic;
using Facebook;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal static class AlbumFactory
    {
        internal static List<GlueAlbum> Create(JsonObject albums)
        {
            var retVal = new List<GlueAlbum>();

            var albumCollection = albums.GetDynamicMemberNames();

            foreach (var element in albumCollection)
            {
                dynamic album = albums[element];
                string id, name, description, from;

                name = album.name;
                // A null description falls back to the album's created_time value.
                description = album.description ?? album.created_time;
                id = album.id;
                from = album.from.id;

                string picture = album.picture;

                // The one picture is wrapped in a single-element array.
                retVal.Add(new GlueAlbum(id, name, description, from, new string[] { picture }));
            }
            return retVal;
        }
    }
}
