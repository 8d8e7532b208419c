/*
 * Converts between byte arrays and Base64 text in both directions with the standard Convert class
 * and no extra formatting.
 */
using System;

namespace LanriNia.Communicator.IRPlugin
{
    public class Bytes64Conversion
    {
        public static string EncodeBytes64(byte[] byteArray)
        {
            return Convert.ToBase64String(byteArray);
        }

        public static byte[] DecodeBytes(string encodedString)
        {
            return Convert.FromBase64String(encodedString);
        }
    }
}
