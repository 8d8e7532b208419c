/*
 * Loads the character layouts of several on-screen keyboards from a text file and answers which
 * character sits at a given key index. The constructor reads every line of the file, then joins
 * fixed blocks of lines into one string per layout page, so a key index counts characters across
 * the joined lines. Most per-layout getters return the character at an index as a one-character
 * string, and map the '£' placeholder and indexes past the end to String.Empty. Qwerty levels, the
 * hiragana top level and one special-character list are static arrays in the code rather than file
 * data, and their entries may hold several characters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.ImePlugin
{
    class JapaneseKeyboardHelper
    {
        /// <summary>
        /// Ten labels; the last entry holds three characters in one string, so
        /// GetHiraganaTopLevelKeyAt can return more than one character.
        /// </summary>
        private static readonly String[] HiraganaTopLevel = new string[] {"あ", "か", "さ", "た", "な", "は", "ま", "や", "ら", "わをん",};
        /// <summary>
        /// Layouts read from the file. Each one starts null and is filled once by
        /// ReadKeyboardLayouts.
        /// </summary>
        private String _hiragana50Page1;
        private String _hiragana50Page2;
        private String _katakana50Page1;
        private String _katakana50Page2;
        private String _qwerty50;
        private String _numbers50;
        private String _specialChars50;

        /// <summary>
        /// Reads all layouts immediately. The path must name a text file in the fixed line format
        /// that ReadKeyboardLayouts expects.
        /// </summary>
        public JapaneseKeyboardHelper(String path)
        {
            ReadKeyboardLayouts(path);
        }

        private void ReadKeyboardLayouts(String path)
        {
            try
            {
                // The whole file is read into a list first, so that blocks can be picked by
                // zero-based line index; the highest index read is 122, so the file needs at least
                // 123 lines.
                var file = new FileStream(path, FileMode.Open, FileAccess.Read);
                var reader = new StreamReader(file);
                var read = new List<string>();
                String line;
                while ((line = reader.ReadLine()) != null)
                {
                    read.Add(line);
                }

                // Lines are joined with no separator, and += on a null string starts from the line
                // text itself, so this page is the lines at indices 20 to 24 end to end. If each
                // of those lines held 10 characters, key index 12 would be the third character of
                // the line at index 21. Indices 0 to 19, and gap lines such as 25, 31 and 37, feed
                // no field.
                _hiragana50Page1 += read[20+0];
                _hiragana50Page1 += read[20+1];
                _hiragana50Page1 += read[20+2];
                _hiragana50Page1 += read[20+3];
                _hiragana50Page1 += read[20+4];

                _hiragana50Page2 += read[26+0];
                _hiragana50Page2 += read[26+1];
                _hiragana50Page2 += read[26+2];
                _hiragana50Page2 += read[26+3];
                _hiragana50Page2 += read[26+4];

                _katakana50Page1 += read[32+0];
                _katakana50Page1 += read[32+1];
                _katakana50Page1 += read[32+2];
                _katakana50Page1 += read[32+3];
                _katakana50Page1 += read[32+4];

                _katakana50Page2 += read[38+0];
                _katakana50Page2 += read[38+1];
                _katakana50Page2 += read[38+2];
                _katakana50Page2 += read[38+3];
                _katakana50Page2 += read[38+4];

                // The qwerty layout is three lines, at indices 44 to 46. It serves
                // GetQwertyBigKeyAt as read and GetQwertySmallKeyAt lowercased.
                _qwerty50 += read[44+0];
                _qwerty50 += read[44+1];
                _qwerty50 += read[44+2];

                // Numbers and special characters are one line each, at indices 48 and 50.
                _numbers50 += read[48+0];
                _specialChars50 += read[50+0];
                // Big-button blocks range from one to three lines, so their start indices are
                // unevenly spaced: 52, 56, 59, 62, 65, 69, 71, 75, 77, 80 and 82, each block
                // followed by one unread line.
                _bigButtonNumbers += read[52+0];
                _bigButtonNumbers += read[52+1];
                _bigButtonNumbers += read[52+2];

                _bigButtonHiraganaLevel0 += read[56+0];
                _bigButtonHiraganaLevel0 += read[56+1];

                _bigButtonHiraganaLevel1 += read[59+0];
                _bigButtonHiraganaLevel1 += read[59+1];

                _bigButtonHiraganaLevel2 += read[62+0];
                _bigButtonHiraganaLevel2 += read[62+1];

                _bigButtonHiraganaLevel3 += read[65+0];
                _bigButtonHiraganaLevel3 += read[65+1];
                _bigButtonHiraganaLevel3 += read[65+2];

                _bigButtonHiraganaLevel4 += read[69+0];
                
                _bigButtonHiraganaLevel5 += read[71+0];
                _bigButtonHiraganaLevel5 += read[71+1];
                _bigButtonHiraganaLevel5 += read[71+2];

                _bigButtonHiraganaLevel6 += read[75+0];

                _bigButtonHiraganaLevel7 += read[77+0];
                _bigButtonHiraganaLevel7 += read[77+1];

                _bigButtonHiraganaLevel8 += read[80+0];

                _bigButtonHiraganaLevel9 += read[82+0];

                // The 25-key hiragana pages are five-line blocks starting six indices apart, from
                // 84 through 114.
                _hiragana25Page1 += read[84 + 0];
                _hiragana25Page1 += read[84 + 1];
                _hiragana25Page1 += read[84 + 2];
                _hiragana25Page1 += read[84 + 3];
                _hiragana25Page1 += read[84 + 4];

                _hiragana25Page2 += read[90 + 0];
                _hiragana25Page2 += read[90 + 1];
                _hiragana25Page2 += read[90 + 2];
                _hiragana25Page2 += read[90 + 3];
                _hiragana25Page2 += read[90 + 4];

                _hiragana25Page3 += read[96 + 0];
                _hiragana25Page3 += read[96 + 1];
                _hiragana25Page3 += read[96 + 2];
                _hiragana25Page3 += read[96 + 3];
                _hiragana25Page3 += read[96 + 4];

                _hiragana25NubersAndSigns += read[102 + 0];
                _hiragana25NubersAndSigns += read[102 + 1];
                _hiragana25NubersAndSigns += read[102 + 2];
                _hiragana25NubersAndSigns += read[102 + 3];
                _hiragana25NubersAndSigns += read[102 + 4];

                _hiragana25Capital += read[108 + 0];
                _hiragana25Capital += read[108 + 1];
                _hiragana25Capital += read[108 + 2];
                _hiragana25Capital += read[108 + 3];
                _hiragana25Capital += read[108 + 4];

                _hiragana25Small += read[114 + 0];
                _hiragana25Small += read[114 + 1];
                _hiragana25Small += read[114 + 2];
                _hiragana25Small += read[114 + 3];
                _hiragana25Small += read[114 + 4];

                // Final block, at indices 120 to 122.
                _specialCharsLargeIme += read[120 + 0];
                _specialCharsLargeIme += read[120 + 1];
                _specialCharsLargeIme += read[120 + 2];

            }
            catch (Exception e)
            {
                // A missing file, or one with fewer lines than an index requested, throws inside
                // the try. The error is shown rather than rethrown, so construction completes;
                // fields assigned before the failure keep their text, and later ones stay null.
                ExceptionHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Big-button and 25-key layout fields, filled in the same pass as the fields above.
        /// </summary>
        private String _bigButtonNumbers;
        private String _bigButtonHiraganaLevel0;
        private String _bigButtonHiraganaLevel1;
        private String _bigButtonHiraganaLevel2;
        private String _bigButtonHiraganaLevel3;
        private String _bigButtonHiraganaLevel4;
        private String _bigButtonHiraganaLevel5;
        private String _bigButtonHiraganaLevel6;
        private String _bigButtonHiraganaLevel7;
        private String _bigButtonHiraganaLevel8;
        private String _bigButtonHiraganaLevel9;
        private string _hiragana25Page1;
        private string _hiragana25Page2;
        private string _hiragana25Page3;
        private string _hiragana25NubersAndSigns;
        private string _hiragana25Capital;
        private string _hiragana25Small;
        private string _specialCharsLargeIme;

        /// <summary>
        /// Returns the character at index on the small 25-key page (indices 114 to 118) as a
        /// string. An index at or past the end, or the '£' placeholder, gives String.Empty; for
        /// example, with a page of "x£", index 1 and index 5 both return empty. Each key is one
        /// UTF-16 character of the joined lines.
        /// </summary>
        public String GetHiragana25SmallKeyAt(int index)
        {
            if (index < _hiragana25Small.Length)
            {
                String key = _hiragana25Small[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup and placeholder rule, over the capital 25-key page at indices 108 to 112.
        /// </summary>
        public String GetHiragana25CapitalKeyAt(int index)
        {
            if (index < _hiragana25Capital.Length)
            {
                String key = _hiragana25Capital[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over the 25-key numbers-and-signs page at indices 102 to 106.
        /// </summary>
        public String GetHiragana25NubersAndSignsKeyAt(int index)
        {
            if (index < _hiragana25NubersAndSigns.Length)
            {
                String key = _hiragana25NubersAndSigns[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over 25-key hiragana page 1, at indices 84 to 88.
        /// </summary>
        public String GetHiragana25Page1KeyAt(int index)
        {
            if (index < _hiragana25Page1.Length)
            {
                String key = _hiragana25Page1[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over 25-key hiragana page 2, at indices 90 to 94.
        /// </summary>
        public String GetHiragana25Page2KeyAt(int index)
        {
            if (index < _hiragana25Page2.Length)
            {
                String key = _hiragana25Page2[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over 25-key hiragana page 3, at indices 96 to 100.
        /// </summary>
        public String GetHiragana25Page3KeyAt(int index)
        {
            if (index < _hiragana25Page3.Length)
            {
                String key = _hiragana25Page3[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over katakana page 1 of the 50-key layout, at indices 32 to 36.
        /// </summary>
        public String GetKatakanaPage1KeyAt(int index)
        {
            if (index < _katakana50Page1.Length)
            {
                String key = _katakana50Page1[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over katakana page 2 of the 50-key layout, at indices 38 to 42.
        /// </summary>
        public String GetKatakanaPage2KeyAt(int index)
        {
            if (index < _katakana50Page2.Length)
            {
                String key = _katakana50Page2[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over hiragana page 1 of the 50-key layout, at indices 20 to 24.
        /// </summary>
        public String GetHiraganaPage1KeyAt(int index)
        {
            if (index < _hiragana50Page1.Length)
            {
                String key = _hiragana50Page1[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup over hiragana page 2 of the 50-key layout, at indices 26 to 30.
        /// </summary>
        public String GetHiraganaPage2KeyAt(int index)
        {
            if (index < _hiragana50Page2.Length)
            {
                String key = _hiragana50Page2[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the qwerty character exactly as stored in the file, with the '£' rule applied.
        /// </summary>
        public String GetQwertyBigKeyAt(int index)
        {
            if (index < _qwerty50.Length)
            {
                String key = _qwerty50[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Lowercases the character, using the current culture, before the placeholder test; a
        /// stored 'Q' comes back as "q", and '£' is unchanged by lowercasing, so it still maps to
        /// empty.
        /// </summary>
        public String GetQwertySmallKeyAt(int index)
        {
            if (index < _qwerty50.Length)
            {
                String key = _qwerty50[index].ToString().ToLower();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// There is no '£' test here: a placeholder in the numbers line comes back as "£". Only an
        /// index past the end gives empty.
        /// </summary>
        public String GetNumberKeyAt(int index)
        {
            if (index < _numbers50.Length)
            {
                return _numbers50[index].ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Like GetNumberKeyAt, this returns the character from the index-50 line without a
        /// placeholder test.
        /// </summary>
        public String SpecialCharKeyAt(int index)
        {
            if (index < _specialChars50.Length)
            {
                return _specialChars50[index].ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Static, and returns a whole label: index 0 gives "あ", index 9 gives "わをん", and index 10
        /// or higher gives empty.
        /// </summary>
        public static String GetHiraganaTopLevelKeyAt(int index)
        {
            if (index < HiraganaTopLevel.Length)
            {
                return HiraganaTopLevel[index];
            }
            return String.Empty;
        }

		/// <summary>
		/// Ten labels. Indexes 0 to 3 are lowercase groups and 5 to 8 uppercase groups; entries
		/// containing \n are two-line labels, and indexes 4 and 9 are empty strings.
		/// </summary>
		private static readonly String[] QwertyTopLevel = new string[] { "abcd\nefgh", "ijkl\nmnop", "qrst\nuvwx", "yz", "", "ABCD\nEFGH", "IJKL\nMNOP", "QRST\nUVWX", "YZ", "", };

		/// <summary>
		/// Big-button hiragana level 0, read from indices 56 and 57, with the '£' rule.
		/// </summary>
		public String GetHiraganaLevel0KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel0.Length)
            {
                String key = _bigButtonHiraganaLevel0[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 1, read from indices 59 and 60.
        /// </summary>
        public String GetHiraganaLevel1KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel1.Length)
            {
                String key = _bigButtonHiraganaLevel1[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 2, read from indices 62 and 63.
        /// </summary>
        public String GetHiraganaLevel2KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel2.Length)
            {
                String key = _bigButtonHiraganaLevel2[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 3, read from indices 65 to 67.
        /// </summary>
        public String GetHiraganaLevel3KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel3.Length)
            {
                String key = _bigButtonHiraganaLevel3[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 4, read from the single line at index 69.
        /// </summary>
        public String GetHiraganaLevel4KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel4.Length)
            {
                String key = _bigButtonHiraganaLevel4[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 5, read from indices 71 to 73.
        /// </summary>
        public String GetHiraganaLevel5KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel5.Length)
            {
                String key = _bigButtonHiraganaLevel5[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 6, read from the single line at index 75.
        /// </summary>
        public String GetHiraganaLevel6KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel6.Length)
            {
                String key = _bigButtonHiraganaLevel6[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 7, read from indices 77 and 78.
        /// </summary>
        public String GetHiraganaLevel7KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel7.Length)
            {
                String key = _bigButtonHiraganaLevel7[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 8, read from the single line at index 80.
        /// </summary>
        public String GetHiraganaLevel8KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel8.Length)
            {
                String key = _bigButtonHiraganaLevel8[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Level 9, read from the single line at index 82.
        /// </summary>
        public String GetHiraganaLevel9KeyAt(int index)
        {
            if (index < _bigButtonHiraganaLevel9.Length)
            {
                String key = _bigButtonHiraganaLevel9[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Static lookup into QwertyTopLevel; for example, index 6 gives "IJKL\nMNOP" and index 10
        /// gives empty.
        /// </summary>
        public static String GetQwertyTopLevel(int index)
        {
            if (index < QwertyTopLevel.Length)
            {
                return QwertyTopLevel[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Ten entries, with empty strings at positions 4 and 9, the same slots that are empty in
        /// QwertyTopLevel.
        /// </summary>
        private static readonly String[] QwertyLevel1 = new string[] { "a", "b", "c", "d", "", "e", "f", "g", "h", "", };

        /// <summary>
        /// For example, index 5 gives "e"; indexes 4 and 9 give empty strings, as does any index of
        /// 10 or more.
        /// </summary>
        public static String GetQwertyLevel1(int index)
        {
            if (index < QwertyLevel1.Length)
            {
                return QwertyLevel1[index];
            }
            return String.Empty;
        }

		/// <summary>
		/// Letters i to p, with empty entries at positions 4 and 9.
		/// </summary>
		private static readonly String[] QwertyLevel2 = new string[] { "i", "j", "k", "l", "", "m", "n", "o", "p", "", };

		/// <summary>
		/// For example, index 6 gives "n".
		/// </summary>
		public static String GetQwertyLevel2(int index)
        {
            if (index < QwertyLevel2.Length)
            {
                return QwertyLevel2[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Letters q to x, with empty entries at positions 4 and 9.
        /// </summary>
        private static readonly String[] QwertyLevel3 = new string[] { "q", "r", "s", "t", "", "u", "v", "w", "x", "", };

        /// <summary>
        /// For example, index 0 gives "q".
        /// </summary>
        public static String GetQwertyLevel3(int index)
        {
            if (index < QwertyLevel3.Length)
            {
                return QwertyLevel3[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Besides y and z, this level holds multi-letter entries, so a key can return several
        /// characters; for example, index 3 gives "ing".
        /// </summary>
        private static readonly String[] QwertyLevel4 = new string[] { "y", "z", "ed", "ing", "", "sh", "st", "th", "'nt", "", };

        /// <summary>
        /// For example, index 8 gives "'nt".
        /// </summary>
        public static String GetQwertyLevel4(int index)
        {
            if (index < QwertyLevel4.Length)
            {
                return QwertyLevel4[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Uppercase counterpart of QwertyLevel1.
        /// </summary>
        private static readonly String[] QwertyLevel5 = new string[] { "A", "B", "C", "D", "", "E", "F", "G", "H", "", };

        /// <summary>
        /// For example, index 5 gives "E".
        /// </summary>
        public static String GetQwertyLevel5(int index)
        {
            if (index < QwertyLevel5.Length)
            {
                return QwertyLevel5[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Uppercase counterpart of QwertyLevel2.
        /// </summary>
        private static readonly String[] QwertyLevel6 = new string[] { "I", "J", "K", "L", "", "M", "N", "O", "P", "", };

        /// <summary>
        /// For example, index 1 gives "J".
        /// </summary>
        public static String GetQwertyLevel6(int index)
        {
            if (index < QwertyLevel6.Length)
            {
                return QwertyLevel6[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Uppercase counterpart of QwertyLevel3.
        /// </summary>
        private static readonly String[] QwertyLevel7 = new string[] { "Q", "R", "S", "T", "", "U", "V", "W", "X", "", };

        /// <summary>
        /// For example, index 7 gives "W".
        /// </summary>
        public static String GetQwertyLevel7(int index)
        {
            if (index < QwertyLevel7.Length)
            {
                return QwertyLevel7[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Uppercase counterpart of QwertyLevel4; index 8 is "'NT".
        /// </summary>
        private static readonly String[] QwertyLevel8 = new string[] { "Y", "Z", "ED", "ING", "", "SH", "ST", "TH", "'NT", "", };

        /// <summary>
        /// For example, index 2 gives "ED".
        /// </summary>
        public static String GetQwertyLevel8(int index)
        {
            if (index < QwertyLevel8.Length)
            {
                return QwertyLevel8[index];
            }
            return String.Empty;
        }

        /// <summary>
        /// Reads the big-button numbers layout (indices 52 to 54), with the '£' rule.
        /// </summary>
        public String GetNumbersLevel1(int index)
        {
            if (index < _bigButtonNumbers.Length)
            {
                String key = _bigButtonNumbers[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }

        /// <summary>
        /// Reads the static list declared below rather than any file layout. It has 14 entries, so
        /// index 13 gives "/" and index 14 gives empty.
        /// </summary>
        public static String GetSpecialCharsLevel1(int index)
        {
            String result = String.Empty;
            if (index < SpecialCharsLevelRomaji.Length)
            {
                result = SpecialCharsLevelRomaji[index];
            }
            return result;
        }

        private static readonly String[] SpecialCharsLevelRomaji = new[] { ",", ".", "-", "「", "」", "?", "!", "@", "(", ")", "+", "=", "~", "/", };
        /// <summary>
        /// Reads the layout at indices 120 to 122, with the '£' rule.
        /// </summary>
        public String GetSpecialCharsLargeIme(int index)
        {
            if (index < _specialCharsLargeIme.Length)
            {
                String key = _specialCharsLargeIme[index].ToString();
                if (key.Equals("£"))
                {
                    return String.Empty;
                }
                return key;
            }
            return String.Empty;
        }
    }
}
