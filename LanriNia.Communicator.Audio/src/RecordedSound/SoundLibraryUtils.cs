/*
 * Converts the named escapes for the nine characters that Windows forbids in file names back into
 * those characters. It also collapses runs of spaces into one.
 */
namespace LanriNia.Communicator.Audio.RecordedSound
{
    internal static class SoundLibraryUtils
    {
        internal static string GetTextFromFileName(string fileName)
        {
            if (fileName == null)
                return null;

            string text = fileName;
            text = text.Replace("&lt;", "<");
            text = text.Replace("&gt;", ">");
            text = text.Replace("&quot;", "\"");
            text = text.Replace("&sol;", "/");
            text = text.Replace("&bsol;", "\\");
            text = text.Replace("&verbar;", "|");
            text = text.Replace("&colon;", ":");
            text = text.Replace("&quest;", "?");
            text = text.Replace("&midast;", "*");
            return text;
        }

        /// <summary>
        /// Replace works on non-overlapping pairs, so it loops until the length stops shrinking.
        /// Five spaces become three, then two, then one.
        /// </summary>
        internal static string RemoveConsecutiveSpaces(string text)
        {
            string previousText;
            do
            {
                previousText = text;
                text = previousText.Replace("  ", " ");
            }
            while (text.Length < previousText.Length);
            return text;
        }
    }
}
