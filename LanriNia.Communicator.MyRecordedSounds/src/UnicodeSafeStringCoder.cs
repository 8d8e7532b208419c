using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LanriNia.Communicator.MyRecordedSounds {

	/// <summary>
	/// Gives a path form that copes with characters outside the ASCII range.
	/// </summary>
	internal class UnicodeSafeStringCoder
	{
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern Int32 GetShortPathName(String longPath, StringBuilder shortPath, Int32 bufferSize);

		internal String GetUnicodeSafeString(String path)
		{
			String safeString = path;

			if (ContainsNonAscii(path))
			{	
				// A short path longer than the buffer gets a larger buffer; if the call fails,
				// the original path is kept.
				StringBuilder shortPath = new StringBuilder(255);
				Int32 length = GetShortPathName(path, shortPath, shortPath.Capacity);
				if (length >= shortPath.Capacity)
				{
					shortPath = new StringBuilder(length);
					length = GetShortPathName(path, shortPath, shortPath.Capacity);
				}
				if (length > 0 && length < shortPath.Capacity)
				{
					safeString = shortPath.ToString();
				}
			}
			return safeString;
		}

		private static Boolean ContainsNonAscii(String path)
		{	
			for (Int32 i = 0; i < path.Length; i++)
			{
				// Any character above 127 lies outside the ASCII range.
				if (path[i] > 127)
				{
					return true;
				}
			}
			return false;
		}
	}
}
