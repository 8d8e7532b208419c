/*
 * Two text checks: whether a string ends like a dotted host name or a bracketed IPv4 address, and
 * whether it contains sentence punctuation.
 */
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.Utilities.TextFormat
{
    public static class PatternFinder
    {
        private static readonly char[] ArrSeparators = new char[] { '.', ',', '!', '?' };

        /// <summary>
        /// Anchored only at the end, so "see foo.org" matches. The match is word-or-hyphen labels
        /// each followed by a dot, or "[" plus three numeric octets, then 2–4 letters or 1–3 digits
        /// and an optional "]".
        /// </summary>
        private static readonly Regex UrlValidator =
           new Regex(@"((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$",
                     RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        public static bool IsUrl(string input)
        {
            return PatternFinder.UrlValidator.IsMatch(input);
        }
        public static bool AutoCorrectionProblematic(string input)
        {
            // True for strings of two or more characters that contain any of . , ! or ?; a single
            // character is never reported.
            return input.Length > 1 &&
                   input.LastIndexOfAny(PatternFinder.ArrSeparators) >= 0;
        }
    }
}
