/*
 * Helpers that recognize an iPhone by device name and get the Windows short (8.3) form of a path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LanriNia.Communicator.GSM.BetulaEngine.Utilities
{
    class Utils
    {
        private const string IPhone = "iphone";

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(string longPath, StringBuilder shortPath, int bufferSize);

        public static bool CheckIsIphone(string deviceName)
        {
            // The match ignores case and can be anywhere in the name, so "My IPHONE" matches; a
            // null name throws NullReferenceException.
            string lowerString = deviceName.ToLower();

            // Is Iphone
            if (lowerString.IndexOf(IPhone, StringComparison.Ordinal) != -1)
            {
                return true;
            }

            return false;
        }

        public static string GetShortSettingsFilePath(string path)
        {
            // sb.Capacity, here 255, is passed as the size of the buffer the API may write into.
            var sb = new StringBuilder(255);
            try
            {
                GetShortPathName(path, sb, sb.Capacity);
            }
            catch (EntryPointNotFoundException)
            {
                // No short (8.3) names where kernel32 is not: the path is its own short form.
                return path;
            }
            // Returns whatever the API wrote into the buffer.
            return sb.ToString();
        }
    }
}
