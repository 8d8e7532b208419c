/*
 * Converts numbers to and from fixed-width base-35 text over a 35-character alphabet, and
 * reversibly scrambles license key text. Garble and UnGarble undo each other for text in the
 * alphabet: both drop dashes, walk the characters with the same cyclic key and a running offset
 * built from the previous plain and scrambled characters, then regroup with dashes sized by
 * GroupLength. GeneralLicense packs its fields with ToKeyChars, reads them back with FromKeyChars,
 * and converts whole keys with Garble and UnGarble. All state is static and read-only.
 */
using System;


namespace Tobii.Cx.Common.Licenses
{
    // Digits and upper-case letters give 36 chars.
    // Remove 'O' from the alphabet leaves 35

    public class KeyLib
    {
        /// <summary>
        /// The position of each character in this array is its digit value (0 to 34), so reordering
        /// it changes every encoded number and key.
        /// </summary>
        private static readonly char[] _outChars = "0123456789ABCDEFGHIJKLMNPQRTSUVWXYZ".ToCharArray();
        private static readonly string _outString = new string(_outChars);
        private static readonly int _outCharsLen = _outChars.Length;

        /// <summary>
        /// Position i of the text is shifted by _key[i % _keyLen], so the key repeats every _keyLen
        /// characters.
        /// </summary>
        private static readonly char[] _key = "REPLACEWITHGARBLEKEY".ToCharArray();
        private static readonly int _keyLen = _key.Length;

        /// <summary>
        /// Calculate the resulting group length for a fixed length data set (6,5 or 4)
        /// </summary>
        public static int GroupLength(int len)
        {
            // Tries 6, then 5, then 4, keeping the first that divides len; for example 24 gives 6,
            // 20 gives 5, and 7 falls through to 4 with a shorter last group.
            int groupLength = 6;
            while ((len%groupLength != 0) && (groupLength > 4))
            {
                groupLength--;
            }
            return groupLength;
        }

        public static string Garble(string data)
        {
            String outData = string.Empty;
            // Empty input returns an empty string; a null input reaches Replace and throws.
            if (data != string.Empty)
            {
                //Remove all dashes
                data = data.Replace("-", string.Empty);

                char[] plain = data.ToCharArray();
                char[] tmp = new char[plain.Length];

                // Alphabet _outChars, key _key; result in tmp
                int add = 0;
                for (int i = 0; i < plain.Length; i++)
                {
                    int pos1 = _outString.IndexOf(plain[i]);
                    int pos2 = _outString.IndexOf(_key[i%_keyLen]);
                    // Adds the plain digit, the key digit and the running offset; the loop below
                    // reduces the sum into 0..34.
                    int pos = pos1 + pos2 + add;
                    while (pos >= _outCharsLen)
                    {
                        pos -= _outCharsLen;
                    }
                    char ch = _outChars[pos];
                    // The next offset mixes the low four bits of this output and this plain
                    // character, so each output depends on every earlier character; UnGarble
                    // rebuilds the same offset.
                    add = (ch & 15) + (plain[i] & 15); //Get 'random()' value
                    tmp[i] = ch;
                }

                //Add the hyphens or whatever to get xxxxx-....
                int groupLength = GroupLength(tmp.Length);
                int ii = 0;
                while (ii < tmp.Length)
                {
                    // The final chunk may be shorter than groupLength; the trailing dash it leaves
                    // is removed below.
                    outData += (new String(tmp,
                                           ii,
                                           groupLength < tmp.Length - ii ? groupLength : tmp.Length - ii) + "-");
                    ii += groupLength;
                }
                if (outData.EndsWith("-"))
                {
                    outData = outData.Remove(outData.Length - 1, 1);
                }
            }
            return outData;
        }

        public static string UnGarble(string data)
        {
            String outData = string.Empty;
            if (data != string.Empty)
            {
                //First remove any existing -, +, / and . 
                data = data.Replace("-", string.Empty);
                data = data.Replace("+", string.Empty);
                data = data.Replace("/", string.Empty);
                data = data.Replace(".", string.Empty);
                char[] tmp = data.ToCharArray();
                char[] plain = new char[tmp.Length];

                int add = 0;
                for (int i = 0; i < tmp.Length; i++)
                {
                    char ch1 = tmp[i];
                    int pos1 = _outString.IndexOf(_key[i%_keyLen]);
                    int pos2 = _outString.IndexOf(ch1);
                    // Subtracts what Garble added, then adding 35 back brings the result into
                    // 0..34.
                    int pos = pos2 - pos1 - add;
                    while (pos < 0)
                    {
                        pos += _outCharsLen;
                    }
                    char ch = _outChars[pos];
                    // ch1 is the scrambled character and ch the plain one, giving the same offset
                    // Garble computed at this position.
                    add = (ch1 & 15) + (ch & 15);
                    plain[i] = ch;
                }

                //Add the hyphens or whatever to get xxxxx-....
                int groupLength = GroupLength(plain.Length);

                int ii = 0;
                while (ii < plain.Length)
                {
                    outData += (new String(plain,
                                           ii,
                                           groupLength < plain.Length - ii ? groupLength : plain.Length - ii) + "-");
                    ii += groupLength;
                }
                if (outData.EndsWith("-"))
                {
                    outData = outData.Remove(outData.Length - 1, 1);
                }
            }
            return outData;
        }

        /// <summary>
        /// The result is the lowest base-35 digit, that is value mod 35.
        /// </summary>
        public static char ToKeyChar(uint value)
        {
            char[] chs = new char[1];
            ToKeyChars(value, chs, 0, 1);
            return chs[0];
        }

        public static string ToKeyChars(uint value, int chars)
        {
            char[] tmp = new char[chars];
            ToKeyChars(value, tmp, 0, chars);
            return new String(tmp);
        }

        public static void ToKeyChars(uint value, char[] outChs, int start, int len)
        {
            // Fills from the rightmost slot leftward, so the most significant digit comes first
            // and digits beyond len are dropped; 36 with 2 chars gives "11", and 1300 with 2 chars
            // gives "25" because 1300 mod 1225 is 75.
            for (int i = start + len - 1; i >= start; i--)
            {
                int index = (int) (value%_outCharsLen);
                value = (uint) (value/_outCharsLen);
                outChs[i] = _outChars[index];
            }
        }

        public static int FromKeyChars(string inData)
        {
            char[] chs = inData.ToCharArray();
            return FromKeyChars(chs, 0, chs.Length);
        }

        /// <summary>
        /// Accumulates digit by digit, so "11" gives 1*35+1 = 36; any character outside the
        /// alphabet, such as 'O' or a lowercase letter, throws, and more than six characters can
        /// exceed the int range.
        /// </summary>
        public static int FromKeyChars(char[] inChs, int start, int len)
        {
            int value = 0;
            for (int i = start; i < start + len; i++)
            {
                int index = _outString.IndexOf(inChs[i]);
                if (index < 0)
                {
                    throw new ApplicationException("Illegal code");
                }
                value = (value*_outCharsLen) + index;
            }
            return value;
        }
    }
}
