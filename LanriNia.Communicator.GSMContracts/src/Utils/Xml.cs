/*
 * Replaces each character outside the XML 1.0 allowed ranges with '?' so that the string can be
 * written into XML.
 */
using System.Text;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    public static class Xml
    {
        public static string RemoveIllegalXMLChars(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            // Each UTF-16 unit is checked on its own, so a surrogate pair becomes two '?'
            // characters, and a null s throws at s.Length.
            foreach (char c in s)
                if (c == 0x9 /*tab*/ || c == 0xA /*new line*/|| c == 0xD /*CR*/ ||
                    (c >= 0x20 && c <= 0xD7FF) ||
                    (c >= 0xE000 && c <= 0xFFFD))
                    sb.Append(c);
                else
                    sb.Append((char)0x3F); 
            return sb.ToString();
        }
    }
}
