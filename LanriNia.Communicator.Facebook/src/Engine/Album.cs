/*
 * Holds one album's id, name, description, owner and picture URLs, taken from an IGlueAlbum or
 * passed in directly, and picks a cover image through CacheManager, queueing any URLs it does not
 * find cached.
 */
using System;
using System.IO;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Engine
{
    [Serializable]
    internal class Album
    {
        private readonly string[] _pictureUrls;

        public Album(IGlueAlbum glueAlbum)
        {
            Aid = glueAlbum.AlbumId;
            Name = glueAlbum.Name;
            Description = glueAlbum.Description;
            Owner = glueAlbum.Owner;
            // Starts at -1, before any zero-based picture index.
            CurrentPicIndex = -1;
            _pictureUrls = glueAlbum.PictureUrls;
        }

        public Album(string aid, string name, string description, string owner, string[] pictureUrls)
        {
            Aid = aid;
            Name = name;
            Description = description;
            Owner = owner;
            CurrentPicIndex = -1;
            _pictureUrls = pictureUrls;
        }

        public string Aid { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Owner { get; private set; }
        public int CurrentPicIndex { get; set; }

        public string GetCoverPath()
        {
            // All queued URLs share one priority, which drops as the list grows: three URLs give
            // 10 - 2 = 8.
            int priority = 10 - (_pictureUrls.Length - 1);
            // The first cached URL wins; URLs before it are queued, and URLs after it are never
            // checked.
            foreach (string pictureUrl in _pictureUrls)
            {
                if (CacheManager.HasPictureUrlInCache(pictureUrl))
                {
                    return CacheManager.GetPictureFilename(pictureUrl);
                }
                else
                {
                    CacheManager.QueuePicture(pictureUrl, CacheManager.GetPictureFilename(pictureUrl), priority);
                }
            }

            // Reached when no URL is cached, including an empty list, so callers get a placeholder
            // image file instead.
            return Path.Combine(FacebookDocument.ProgramDir, @"resources\questionmark.gif");
        }
    }
}
