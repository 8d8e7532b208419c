/*
 * Packs color channels into a Win32-style int with red in the low byte, then green, then blue, and
 * alpha in the top byte.
 */
using System.Drawing;

namespace LanriNia.Communicator.PluginUtilities.Performance
{
	public static class FastColorTranslator
	{
		public static int ToWin32(Color c)
		{
			return ToWin32(0, c.R, c.G, c.B);
		}

		public static int ToWin32(byte r, byte g, byte b)
		{
			return ToWin32(0, r, g, b);
		}

		public static int ToWin32(byte a, byte r, byte g, byte b)
		{
			int nAlpha = a;
			int nRed = r;
			int nGreen = g << 8;
			int nBlue = b << 16;
			// Example: r=1, g=2, b=3, a=0 gives 0x01 | 0x0200 | 0x030000 = 0x00030201.
			return nRed | nGreen | nBlue | (nAlpha << 24);
		}
	}
}
