/*
 * Turns a hex color string into a Color. Only the first six characters are used, and a shorter
 * string makes Substring throw.
 */
using System.Drawing;
using LanriNia.Communicator.Utilities.Bin;

namespace LanriNia.Communicator.PluginUtilities.Compatibility
{
    /// <summary>
    /// <para> Contains van V3-compatible color translation methods</para>
    /// </summary>
    public static class V3ColorTranslator
    {
        public static Color FromHexRGB(string v3HexRGB)
        {
            var hex = new Hex(v3HexRGB.Substring(0, 6));
            byte[] bytes = hex.ToBytes();
            // FromOle reads the low byte as red, so bytes {0x12, 0x34, 0x56} pack to 0x563412,
            // giving red 0x12, green 0x34 and blue 0x56.
            int oleColor = bytes[2] * 65536 + bytes[1] * 256 + bytes[0];

            return ColorTranslator.FromOle(oleColor);
        }
    }
}
