/*
 * Maps picture URLs to local .jpeg paths under the configured cache folder, named by the MD5 of
 * the URL. It checks whether such a file exists and forwards queue requests to the shared Client.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LanriNia.Communicator.Facebook.Engine
{
    internal static class CacheManager
    {
        public static string PicturesPath
        {
            get { return Path.Combine(Properties.Settings.Default.DirectoryPath, @"cache\pictures\"); }
        }

        /// <summary>
        /// Must be assigned before QueuePicture is used; until then it is null.
        /// </summary>
        public static Client Client { get; set; }

        public static string UrlToFilename(string url)
        {
            if (url == null)
            {
                // A null URL hashes like the empty string, so both map to the same file.
                url = string.Empty;
            }

            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(url));
                StringBuilder sb = new StringBuilder();
                foreach (byte t in data)
                {
                    // Two lowercase hex digits per byte give a fixed 32-character name.
                    sb.Append(t.ToString("x2"));
                }

                string hash = sb.ToString();
                return hash;
            }
        }

        public static string GetPictureFilename(string url)
        {
            return Path.Combine(PicturesPath, UrlToFilename(url)) + @".jpeg";
        }

        public static bool HasPictureUrlInCache(string url)
        {
            return File.Exists(GetPictureFilename(url));
        }

        public static void QueuePicture(string url, string path, int priority)
        {
            Client.QueuePicture(url, path, priority);
        }
    }
}
