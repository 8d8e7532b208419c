/*
 * Builds per-user folder paths under local application data and creates the Pictures and Message
 * History subfolders whenever they are read. It also strips characters from names so they can be
 * used in file names.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    internal static class AppPaths
    {
        /// <summary>
        /// Includes "." as well, so a name such as "john.doe:1" becomes "johndoe1". An extension
        /// must therefore be appended after cleaning, or its dot is removed too.
        /// </summary>
        private static readonly List<string> invalidChars = new List<string> { "\\", "/", ":", "*", "?", "\"", "<", ">", "|", "&", "." };

        private const string Company = "Tobii";
        private const string ProductName = "Skype Plugin";

        private const string Pictures = "Pictures";
        private const string MessageHistory = "Message History";

        public static string PicturesFolder
        {
            get
            {
                // Each read calls `GetFolder`, so the folder exists when the path is returned; the
                // cost is one existence check per read.
                var picturesPath = Path.Combine(AppDataFolder, Pictures);
                return GetFolder(picturesPath);
            }
        }

        /// <summary>
        /// `GetFolder` is never called on this path directly. `Directory.CreateDirectory` in
        /// `GetFolder` also creates any missing parent folders along the way.
        /// </summary>
        private static string AppDataFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.Combine(Company, ProductName));                
            }
        }

        public static string MessageHistoryFolder
        {
            get
            {
                var messageHistoryPath = Path.Combine(AppDataFolder, MessageHistory);
                return GetFolder(messageHistoryPath);
            }
        }

        /// <summary>
        /// Each entry is removed by `Replace` with an empty string, so nothing is put in place of
        /// the removed characters; "a/b" yields "ab".
        /// </summary>
        public static string ReplaceInvalidCharacters(string fileName)
        {
            var sb = new StringBuilder(fileName);
            invalidChars.ForEach(c => sb.Replace(c, String.Empty));

            return sb.ToString();
        }

        private static string GetFolder(string name)
        {
            if(!Directory.Exists(name))
            {
                Directory.CreateDirectory(name);
            }
            return name;
        }
    }
}
