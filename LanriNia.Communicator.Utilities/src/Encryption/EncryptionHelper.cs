/*
 * Reverses a string's characters and then Base64-encodes their UTF-8 bytes; DecryptString undoes
 * these steps in the opposite order. For example, abc becomes cba and then Y2Jh. Null or empty
 * input gives an empty string in both directions.
 */
using System;
using System.Text;

namespace LanriNia.Communicator.Utilities.Encryption
{
    public class EncryptionHelper
    {
        public static string EncryptString(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            var reversedString = ReverseString(input);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(reversedString));
        }

        public static string DecryptString(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            byte[] bytes = Convert.FromBase64String(input);
            return ReverseString(Encoding.UTF8.GetString(bytes));
        }


        private static string ReverseString(string temp)
        {
            var charArray = temp.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }
}
