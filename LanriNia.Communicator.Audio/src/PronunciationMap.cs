using System;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities.KeyIdentifier;

namespace LanriNia.Communicator.Audio
{
    /// <summary>
    /// This class can replace instring values with other values
    /// </summary>
    internal class PronunciationMap
    {
        private readonly Dictionary<string, string> _pronunciationMap = new Dictionary<string, string>();
        /// <summary>
        /// Maps a given input string to another string
        /// </summary>
        /// <param name="strFrom">the given input string</param>
        /// <returns>the converted string</returns>
        internal string Map(string strFrom)
        {
            if (strFrom != string.Empty)
            {
                foreach (KeyValuePair<string, string> keyValue in _pronunciationMap)
                {
                    strFrom = DoReplace(strFrom, keyValue.Key, keyValue.Value);
                }
            }

            return strFrom;
        }

        /// <summary>
        /// Does the replacement on a string of a searchWord with another text
        /// </summary>
        /// <param name="strNewString">the string in which the replacement is</param>
        /// <param name="strWord">the search word</param>
        /// <param name="strPronunciation">the replace word</param>
        /// <returns>the result string</returns>
        private string DoReplace(string strNewString, string strWord, string strPronunciation)
        {
            int position = 0;
            bool replaceTillEndOfString = true;
            while (replaceTillEndOfString)
            {
                // Matching ignores case through lower-casing both strings and comparing them
                // ordinally.
                int ind = strNewString.ToLower().IndexOf(strWord.ToLower(), position, StringComparison.Ordinal);
                if (ind > -1)
                {
                    if (HasSeparatorsBeforeAndAfter(ind, strNewString, strWord))
                    {
                        string strSuffix = strNewString.Substring(ind + strWord.Length);
                        strNewString = strNewString.Substring(0, ind) + strPronunciation + strSuffix;
                        // Searching resumes after the inserted text, so a replacement that
                        // contains its own search word does not loop.
                        position = ind + strPronunciation.Length;
                    }
                    else
                    {
                        // A match inside a longer word is skipped by moving past it.
                        position = ind + strWord.Length;
                    }
                }
                else
                {
                    replaceTillEndOfString = false;
                }
            }

            return strNewString;
        }
        /// <summary>
        /// Determines if a bould string in a string is surounded by separator characters
        /// (Example: "d1" in "a-d1c")
        /// </summary>
        /// <param name="nIndex">tthe index where the searched text was found</param>
        /// <param name="strNewString">the string in which the searched text was found</param>
        /// <param name="strWord">the searched text</param>
        /// <returns>true if the strWord is surronded by separators, else false</returns>
        private bool HasSeparatorsBeforeAndAfter(int nIndex, string strNewString, string strWord)
        {
            if (nIndex > -1)
            {
                bool seperatorBefore = false;
                bool seperatorAfter = false;

                // Exact match?
                if (strNewString == strWord)
                {
                    seperatorBefore = seperatorAfter = true;
                }

                // Is this at the very beginning of the new string?
                if (nIndex == 0)
                {
                    seperatorBefore = true;
                }
                // Is this at the very end of the string?
                if (nIndex + strWord.Length == strNewString.Length)
                {
                    seperatorAfter = true;
                }

                // Check for separators
                if (nIndex > 0)
                {
                    char before = strNewString[nIndex - 1];
                    if (KeyIdentifier.IsSeparator(before))
                    {
                        seperatorBefore = true;
                    }
                }
                
                int after = nIndex + strWord.Length;
                if (after >= 0 && after < strNewString.Length)
                {
                    char charAfter = strNewString[after];
                    if (KeyIdentifier.IsSeparator(charAfter))
                    {
                        seperatorAfter = true;
                    }
                }
                

                if (seperatorBefore)
                {
                    if (seperatorAfter)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        internal void Clear()
        {
            _pronunciationMap.Clear();
        }
        
        /// <summary>
        /// The first mapping for a key wins and later duplicates are ignored. Keys compare
        /// case-sensitively here, even though matching ignores case.
        /// </summary>
        internal void Add(string oldText, string newText)
        {
            if (!_pronunciationMap.ContainsKey(oldText))
            {
                _pronunciationMap.Add(oldText, newText);
            }
        }
    }
}
