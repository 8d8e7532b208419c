using System;
using System.Globalization;
using System.IO;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// Date and file name helpers shared by the message converters.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Reads an RFC 2822 date ("Mon, 7 Dec 2026 10:00:00 +0000", comments and zone names
        /// allowed); a missing or unreadable date gives the current time.
        /// </summary>
        public static DateTime GetRfc2822DateOrCurrentDate(string date)
        {
            if (!string.IsNullOrWhiteSpace(date))
            {
                string text = date;
                int comment = text.IndexOf('(');
                if (comment >= 0)
                    text = text.Remove(comment);
                text = text.Trim().Replace(" UT", " +0000").Replace(" GMT", " +0000");
                int comma = text.IndexOf(',');
                if (comma >= 0)
                    text = text.Substring(comma + 1).Trim();
                DateTime result;
                string[] formats = { "d MMM yyyy H:m:s zzz", "d MMM yyyy H:m zzz", "d MMM yyyy H:m:s", "d MMM yyyy H:m" };
                if (DateTime.TryParseExact(System.Text.RegularExpressions.Regex.Replace(text, @"([+-]\d\d)(\d\d)$", "$1:$2"), formats, CultureInfo.InvariantCulture,
                    DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out result))
                    return result;
                if (DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out result))
                    return result;
            }
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Whether the file lies in the temporary folder (downloaded attachments wait there).
        /// </summary>
        public static bool IsTempFolder(string path)
        {
            return Path.GetFullPath(path).StartsWith(Path.GetFullPath(Path.GetTempPath()), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gives a name for the file that no file in the folder has yet: "a.txt", then "a (1).txt", ...
        /// </summary>
        public static string GetSuggestedAttachmentFilename(string folder, string fileName)
        {
            string name = string.IsNullOrEmpty(fileName) ? "attachment" : Path.GetFileName(fileName);
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            string suggested = name;
            for (int i = 1; File.Exists(Path.Combine(folder, suggested)); i++)
                suggested = string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(name), i, Path.GetExtension(name));
            return suggested;
        }
    }
}
