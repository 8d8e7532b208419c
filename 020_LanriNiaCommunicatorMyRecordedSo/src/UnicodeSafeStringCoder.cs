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
				// A short path longer than 255 characters does not fit; the call's return value is
				// not checked, so the result can then be empty.
				StringBuilder shortPath = new StringBuilder(255);
				GetShortPathName(path, shortPath, shortPath.Capacity);
				safeString = shortPath.ToString();
			}
			return safeString;
		}

		private static Boolean ContainsNonAscii(String path)
		{	
			for (Int32 i = 0; i < path.Length; i++)
			{
				// The test is greater than 256, so characters up to 256 keep the long path.
				if (path[i] > 256)
				{
					return true;
				}
			}
			return false;
		}
	}
}
