/*
 * Holds one album picture's id, owner, description, creation time and candidate URLs, taken from
 * an IGlueAlbumPicture or plain values, and resolves a local file path through CacheManager.
 * Uncached URLs are queued with priorities that depend on which end of the URL list the caller
 * prefers.
 */
using System;
using System.IO;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Engine
{
    [Serializable]
    internal class AlbumPicture
    {
        private readonly string[] _pictureUrls;

        public AlbumPicture(IGlueAlbumPicture gluePicture)
        {
            Pid = gluePicture.PictureId;
            Owner = gluePicture.Owner;
            Description = gluePicture.Description;
            Created = gluePicture.Created;
            _pictureUrls = gluePicture.PictureUrls;
        }

        public AlbumPicture(string pid, string owner, string description, DateTime created, string[] pictureUrls)
        {
            Pid = pid;
            Owner = owner;
            Description = description;
            Created = created;
            _pictureUrls = pictureUrls;
        }

        public string Pid { get; private set; }
        public string Owner { get; private set; }
        public string Description { get; private set; }
        public DateTime Created { get; private set; }

        public string GetPicturePath(bool bigIsPriority)
        {
            int priority;
            if (bigIsPriority)
            {
                // With three URLs this starts at 12 and steps down per queued URL: 12, 11, 10.
                priority = 10 + (_pictureUrls.Length - 1);
            }
            else
            {
                // With three URLs this starts at 8 and steps up: 8, 9, 10. In either mode the last
                // URL, if queued, gets 10.
                priority = 10 - (_pictureUrls.Length - 1);
            }

            foreach (string pictureUrl in _pictureUrls)
            {
                // Stops at the first cached URL, so its path is returned even if later URLs are
                // uncached.
                if (CacheManager.HasPictureUrlInCache(pictureUrl))
                {
                    return CacheManager.GetPictureFilename(pictureUrl);
                }
                else
                {
                    CacheManager.QueuePicture(pictureUrl, CacheManager.GetPictureFilename(pictureUrl), priority);

                    // Priority only moves for URLs that were actually queued.
                    if (bigIsPriority)
                    {
                        priority--;
                    }
                    else
                    {
                        priority++;
                    }
                }
            }

            return Path.Combine(FacebookDocument.ProgramDir, @"resources\questionmark.gif");
        }
    }
}
