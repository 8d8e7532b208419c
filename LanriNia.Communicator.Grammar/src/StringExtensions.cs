/*
 * Re-cases a string to follow the capitalization pattern of another string. CopyCaseStructureFrom
 * first checks whether the pattern is entirely upper or entirely lower case and, if so, converts
 * the whole string. Otherwise it copies letter case position by position through GetCase and
 * SetCase.
 */
namespace LanriNia.Communicator.Grammar
{
    using System;

    using System.Text;

    internal static class StringExtensions
    {
        private enum Case
        {
            Upper,
            Lower,
            NonLetter
        }

        /// <summary>
        /// Digits, punctuation and caseless letters are all reported as NonLetter.
        /// </summary>
        private static Case GetCase(char c)
        {
            if (char.IsUpper(c))
            {
                return Case.Upper;
            }
            else if (char.IsLower(c))
            {
                return Case.Lower;
            }
            else
            {
                return Case.NonLetter;
            }
        }

        private static char SetCase(char c, Case caseness)
        {
            if (caseness == Case.Upper)
            {
                return char.ToUpper(c);
            }
            else if (caseness == Case.Lower)
            {
                return char.ToLower(c);
            }
            return c;
        }

        /// <summary>
        /// Non-letters do not count against the test, so "AB-1" counts as all upper, and an empty
        /// string counts as both all upper and all lower.
        /// </summary>
        private static bool IsAllUpper(string input)
        {
            for (int i = 0; i < input.Length; ++i)
            {
                var c = GetCase(input[i]);
                if (c == Case.Lower)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsAllLower(string input)
        {
            for (int i = 0; i < input.Length; ++i)
            {
                var c = GetCase(input[i]);
                if (c == Case.Upper)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For example, "walked" with the pattern "Walk" gives "Walked", and with "WALK" it gives
        /// "WALKED".
        /// </summary>
        internal static string CopyCaseStructureFrom(this string thiz, string other)
        {
            if (IsAllUpper(other))
            {
                return thiz.ToUpper();
            }

            if (IsAllLower(other))
            {
                return thiz.ToLower();
            }

            var builder = new StringBuilder(thiz.Length);
            // Positions beyond the pattern keep their own case, and extra pattern characters
            // beyond this string are ignored.
            int chars = Math.Min(thiz.Length, other.Length);
            for (int i = 0; i < chars; ++i)
            {
                // A NonLetter in the pattern leaves the character at that position unchanged.
                builder.Append(SetCase(thiz[i], GetCase(other[i])));
            }
            if (thiz.Length > other.Length)
            {
                builder.Append(thiz.Substring(chars));
            }
            return builder.ToString();
        }
    }
}
