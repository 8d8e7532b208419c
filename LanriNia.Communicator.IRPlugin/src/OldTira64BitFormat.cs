using System;
using System.Globalization;

namespace LanriNia.Communicator.IRPlugin
{
    /// <summary>
    /// Translates a signal of the old Tira2 remote files, its bytes written as hexadecimal pairs,
    /// to the current signal value format, the Base64 text of the same bytes.
    /// </summary>
    public class OldTira64BitFormat
    {
        public string Translate(string oldData)
        {
            string hex = oldData.Replace(" ", "");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            return Bytes64Conversion.EncodeBytes64(bytes);
        }
    }
}
