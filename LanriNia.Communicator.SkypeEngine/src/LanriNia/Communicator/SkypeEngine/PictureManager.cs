/*
 * Resolves a Skype name to a picture file path under the application's pictures folder, using the
 * Skype wrapper and a per-instance cache. Each lookup checks the cache first. On a miss it calls
 * the wrapper with the folder and extension, then checks for a non-empty file named after the
 * Skype name. The path is cached only when that file is found. Otherwise the lookup falls back to
 * a default picture that is written to the same folder on first need.
 */
#region using

using System.ComponentModel.Composition;
using System.Drawing.Imaging;
using System.IO;
using DranoVo;
using LanriNia.Communicator.SkypeEngine.Properties;
using LanriNia.Communicator.SkypeEngine.Skype;
using LanriNia.Communicator.SkypeEngine.Utilities;
using System.Collections.Generic;

#endregion

namespace LanriNia.Communicator.SkypeEngine
{
    [Export(typeof(IPictureManager))]
    public class PictureManager : IPictureManager
    {
        #region constants

        /// <summary>
        /// Appended to the Skype name to form the file name every lookup checks, e.g. "user1" gives
        /// "user1.jpg" inside PicturesDirectory.
        /// </summary>
        private const string FileExtension = ".jpg";
        private const string DefaultPictureName = "Default.jpg";

        #endregion

        #region private and protected fields

        private readonly ISkypeWrapper _skypeWrapper;
        /// <summary>
        /// Maps a Skype name to a verified picture path. Names that fell back to the default are
        /// never stored, so they reach the wrapper again on each later call.
        /// </summary>
        private readonly Dictionary<string, string> _picturesCache;

        #endregion

        #region constructors

        [ImportingConstructor]
        public PictureManager(ISkypeWrapper skypeWrapper)
        {
            _skypeWrapper = skypeWrapper;
            _picturesCache = new Dictionary<string, string>();
        }

        #endregion

        #region IPictureManager members

        public string PicturesDirectory
        {
            get { return AppPaths.PicturesFolder; }
        }

        public string GetPicturePath(IContact contact)
        {
            string contactSkypeName = contact.SkypeName;

            if (_picturesCache.ContainsKey(contactSkypeName))
            {
                return _picturesCache[contactSkypeName];
            }
            else
            {
                // A cache miss always calls GetCurrentUser, so that the account owner's own name
                // goes through GetUserPicture instead of GetContactPicture.
                if (contactSkypeName == _skypeWrapper.GetCurrentUser().SkypeName)
                {
                    _skypeWrapper.GetUserPicture(contactSkypeName, PicturesDirectory, FileExtension);
                }
                else
                {
                    _skypeWrapper.GetContactPicture(contact, PicturesDirectory, FileExtension);
                }
                
                // The path is rebuilt here from the folder, name and extension rather than taken
                // from the wrapper, so it only matches if the wrapper wrote the file under that
                // exact name.
                string picPath = Path.Combine(PicturesDirectory, contactSkypeName + FileExtension);

                if (PictureFileExistsAndIsNotEmpty(picPath))
                {
                    // Add cannot meet a duplicate key here, because ContainsKey returned false
                    // earlier in this same call.
                    _picturesCache.Add(contactSkypeName, picPath);
                    return picPath;
                }
            }
            return GetDefaultPicture();
        }

        /// <summary>
        /// Follows the same flow as the contact overload, but passes the bare name to
        /// GetContactPicture.
        /// </summary>
        public string GetPicturePath(string skypeName)
        {
            if (_picturesCache.ContainsKey(skypeName))
            {
                return _picturesCache[skypeName];
            }
            else
            {                
                if (skypeName == _skypeWrapper.GetCurrentUser().SkypeName)
                {
                    _skypeWrapper.GetUserPicture(skypeName, PicturesDirectory, FileExtension);
                }
                else
                {
                    _skypeWrapper.GetContactPicture(skypeName, PicturesDirectory, FileExtension);
                }

                string picPath = Path.Combine(PicturesDirectory, skypeName + FileExtension);

                if (PictureFileExistsAndIsNotEmpty(picPath))
                {
                    _picturesCache.Add(skypeName, picPath);
                    return picPath;
                }
                else
                {
                    return GetDefaultPicture();
                }
            }
        }

        /// <summary>
        /// Skips the current-user check and always uses GetFoundContactPicture. It shares the cache
        /// with the other lookups, so a name cached by any of them returns here without a wrapper
        /// call.
        /// </summary>
        public string GetFoundPicturePath(string skypeName)
        {
            if (_picturesCache.ContainsKey(skypeName))
            {
                return _picturesCache[skypeName];
            }
            else
            {
                _skypeWrapper.GetFoundContactPicture(skypeName, PicturesDirectory, FileExtension);
                string picPath = Path.Combine(PicturesDirectory, skypeName + FileExtension);

                if (PictureFileExistsAndIsNotEmpty(picPath))
                {
                    _picturesCache.Add(skypeName, picPath);
                    return picPath;
                }
                else
                {
                    return GetDefaultPicture();
                }
            }
        }

        /// <summary>
        /// After clearing, every name goes back through the wrapper and the file check on its next
        /// lookup.
        /// </summary>
        public void ClearCache()
        {
            _picturesCache.Clear();
        }

        #endregion

        #region private and protected methods

        /// <summary>
        /// A zero-length file counts as absent, so an empty file at the expected path yields the
        /// default picture.
        /// </summary>
        private bool PictureFileExistsAndIsNotEmpty(string picturePath)
        {
            if (File.Exists(picturePath))
            {
                var file = new FileInfo(picturePath);
                if (file.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private string GetDefaultPicture()
        {
            string defaultPicturePath = Path.Combine(PicturesDirectory, DefaultPictureName);

            // Written only when absent, so an existing default file is reused and never
            // overwritten.
            if (!File.Exists(defaultPicturePath))
            {
                Resources.DefaultPicture.Save(defaultPicturePath, ImageFormat.Png);
            }

            return defaultPicturePath;
        }

        #endregion
    }
}
