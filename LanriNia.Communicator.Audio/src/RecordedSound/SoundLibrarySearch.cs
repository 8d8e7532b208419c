/*
 * Finds prerecorded audio files that together cover a text, searching the user's recorded sounds
 * first and then each library in the collection. The text is normalised to single spaces and lower
 * case, then searched from coarse to fine on an explicit stack. The whole text is tried first,
 * then each sentence, then each word, and a piece is split only when no library has a file for it.
 * Results are added to the caller's list only when every piece was found. A single word with no
 * match aborts the search, and the list is left untouched.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Audio.RecordedSound
{
    internal static class SoundLibrarySearch
    {
        /// <summary>
        /// One pending piece of text and the split level it came from; the level decides how it is
        /// split if no file matches.
        /// </summary>
        private struct AudioSearchItem
        {
            internal string Text;
            internal SearchItemLevel Level;
        }

        /// <summary>
        /// Order matters: the loop continues only while the top item's level is below Stop, so Stop
        /// marks a word that could not be matched.
        /// </summary>
        private enum SearchItemLevel
        {
            Start = 0,
            Sentence,
            Word,
            Stop
        }

        /// <summary>
        /// Example "hello world.": the whole text and the one sentence "hello world." miss, so the
        /// words "hello" and "world." are tried. If "hello" misses, it becomes a Stop item, the
        /// loop ends with it on the stack, and false is returned.
        /// </summary>
        internal static bool SearchForSoundFiles(
            string strTextToPlay,
            SoundLibraryCollection soundLibraryCollection,
            List<AudioItem> audioItems)
        {
            var myRecordedSounds = soundLibraryCollection.MyRecordedSounds;
            var soundLibraryList = soundLibraryCollection.SoundLibraryList;
            if (soundLibraryList == null && myRecordedSounds == null)
            {
                return false;
            }
            bool hasRecordedSounds = myRecordedSounds != null;
            var list = new List<SoundLibrary>();
            // The recorded sounds go first in the list, so they win over any library that has the
            // same text.
            if (hasRecordedSounds)
            {
                list.Add(myRecordedSounds);
            }
            if (soundLibraryList != null)
            {
                list.AddRange(soundLibraryList);
            }
            strTextToPlay = strTextToPlay.Replace(Environment.NewLine, " ");
            strTextToPlay = SoundLibraryUtils.RemoveConsecutiveSpaces(strTextToPlay);
            strTextToPlay = strTextToPlay.ToLower();
            var stack = new Stack<AudioSearchItem>();
            var searchItem = new AudioSearchItem { Text = strTextToPlay, Level = SearchItemLevel.Start };
            stack.Push(searchItem);
            var results = new List<AudioItem>();
            // An empty stack means every piece was matched or dropped as separators only. A Stop
            // item on top means a word had no file.
            while (stack.Count > 0 && stack.Peek().Level < SearchItemLevel.Stop)
            {
                var info = stack.Pop();
                string path = "";
                if (SearchForAudioInSoundLibraries(info.Text, list, ref path))
                {
                    results.Add(new AudioItem(path));
                    continue;
                }
                var strList = new List<AudioSearchItem>();
                SplitAudioSearchItem(info, strList);
                // Pushed in reverse so the leftmost piece is popped first and results stay in
                // reading order.
                for (int index = strList.Count - 1; index >= 0; --index)
                {
                    stack.Push(strList[index]);
                }
            }
            // Nothing is added on failure, so a partial match never reaches the caller.
            if (stack.Count > 0)
            {
                return false;
            }
            audioItems.AddRange(results);
            return true;
        }

        /// <summary>
        /// Returns the first library in list order that has a path for the text; a null list gives
        /// false.
        /// </summary>
        internal static bool SearchForAudioInSoundLibraries(
            string strText,
            List<SoundLibrary> soundLibraries,
            ref string strPath)
        {
            if (soundLibraries == null)
            {
                return false;
            }
            foreach (var soundLibrary in soundLibraries)
            {
                var libraryPath = "";
                if (SearchForAudioInSoundLibrary(strText, soundLibrary, ref libraryPath))
                {
                    strPath = libraryPath;
                    return true;
                }
            }
            return false;
        }

        internal static bool SearchForAudioInSoundLibrary(
              string strText,
              SoundLibrary library,
              ref string strPath)
        {
            if (library == null)
            {
                return false;
            }

            // Each miss drops one trailing separator and retries. For "world." it tries "world."
            // and then "world", and it stops once the last character is not a separator.
            var tryAgain = true;
            while (tryAgain)
            {
                var soundItem = library.GetSoundPath(strText);

                // A non-empty path means a hit; the empty string is treated as "not found".
                if (soundItem.Length > 0)
                {
                    strPath = soundItem;
                    return true;
                }

                if (strText.Length > 0 && IsSeparatorChar(strText[strText.Length - 1]))
                {
                    strText = strText.Substring(0, strText.Length - 1);
                }
                else
                {
                    tryAgain = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits at any separator character and trims each word. A separator that stands alone,
        /// such as the comma in "a , b", is appended to the previous word, giving "a," and "b".
        /// </summary>
        private static void SplitTextIntoWords(
            string strText,
            List<string> words)
        {
            strText = strText.Trim();
            for (int length = 0; length < strText.Length; ++length)
            {
                if (IsSeparatorChar(strText[length]))
                {
                    string word = strText.Substring(0, length).Trim();
                    string remainingText = strText.Substring(length).Trim();
                    if (word.Length == 1 && IsSeparatorChar(word[0]))
                    {
                        words[words.Count - 1] = words[words.Count - 1] + word.Trim();
                    }
                    else
                    {
                        words.Add(word);
                    }

                    strText = remainingText;
                    // The loop's ++length runs right after this reset, so scanning of the
                    // remaining text resumes at its second character.
                    length = 0;
                }
            }
            if (strText == "")
                return;

            // A lone trailing separator, like the "." left from "world.", is glued to the last
            // word instead of becoming a word of its own.
            if (strText.Length == 1 && IsSeparatorChar(strText[0]))
            {
                var index = words.Count - 1;
                var trimmedWord = words[index] + strText.Trim();
                words[index] = trimmedWord;
            }
            else
            {
                words.Add(strText);                
            }
        }

        /// <summary>
        /// Each sentence keeps its separator at the end, and the last character always closes a
        /// sentence. Example "hi. bye" gives "hi." and "bye". An empty text adds nothing.
        /// </summary>
        private static void SplitTextIntoSentences(
            string strText,
            List<string> sentences)
        {
            int lastSeparatorIndex = -1;
            for (int index = 0; index < strText.Length; ++index)
            {
                if (index == strText.Length - 1 || IsSentenceSeparatorChar(strText[index]))
                {
                    sentences.Add(strText.Substring(lastSeparatorIndex + 1, index - lastSeparatorIndex).Trim());
                    lastSeparatorIndex = index;
                }
            }
        }

        /// <summary>
        /// Start items split into sentences and Sentence items into words. A Word item is not split
        /// again but is re-pushed unchanged as Stop, which ends the search loop.
        /// </summary>
        private static void SplitAudioSearchItem(
            AudioSearchItem searchItem,
            List<AudioSearchItem> newSearchItems)
        {
            var textList = new List<string>();
            SearchItemLevel searchItemLevel;
            if (searchItem.Level == SearchItemLevel.Start)
            {
                SplitTextIntoSentences(searchItem.Text, textList);
                searchItemLevel = SearchItemLevel.Sentence;
            }
            else if (searchItem.Level == SearchItemLevel.Sentence)
            {
                SplitTextIntoWords(searchItem.Text, textList);
                searchItemLevel = SearchItemLevel.Word;
            }
            else
            {
                textList.Add(searchItem.Text);
                searchItemLevel = SearchItemLevel.Stop;
            }
            foreach (var strText in textList)
            {
                // Pieces made only of separators are dropped, so stray punctuation never needs a
                // sound file.
                if (strText.Length > 0 && ContainsNonSeparatorChar(strText))
                {
                    var word = new AudioSearchItem { Text = strText, Level = searchItemLevel };
                    newSearchItems.Add(word);
                }
            }
        }

        private static bool ContainsNonSeparatorChar(string strText)
        {
            for (int index = 0; index < strText.Length; ++index)
            {
                if (!IsSeparatorChar(strText[index]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The word-level separators, including space and comma. These characters are also stripped
        /// from the end when a lookup misses.
        /// </summary>
        private static bool IsSeparatorChar(char ch)
        {
            switch (ch)
            {
                case ' ':
                case '\n':
                case '\t':
                case ',':
                case '.':
                case ':':
                case ';':
                case '?':
                case '!':
                case '-':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the word separators, these exclude space and comma but include the hyphen, so
        /// "well-known" splits into two sentences.
        /// </summary>
        private static bool IsSentenceSeparatorChar(char ch)
        {
            switch (ch)
            {
                case '\n':
                case '.':
                case ':':
                case ';':
                case '?':
                case '!':
                case '-':
                    return true;
            }
            return false;
        }
    }
}
