using System;
using System.Globalization;

namespace LanriNia.Communicator.Utilities.Bin
{
    /// <summary>
    /// A run of bytes written as hexadecimal digits, two per byte, most significant first:
    /// "12AB" is the bytes 0x12, 0xAB.
    /// </summary>
    public class Hex
    {
        private readonly string _digits;

        /// <summary>
        /// Throws FormatException when the text has an odd number of characters or a character
        /// that is no hexadecimal digit.
        /// </summary>
        public Hex(string digits)
        {
            if (digits == null)
            {
                throw new ArgumentNullException("digits");
            }
            if (digits.Length % 2 != 0)
            {
                throw new FormatException("A hexadecimal byte string needs two digits per byte: " + digits);
            }
            _digits = digits;
        }

        public byte[] ToBytes()
        {
            byte[] bytes = new byte[_digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(_digits.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            }
            return bytes;
        }
    }
}
