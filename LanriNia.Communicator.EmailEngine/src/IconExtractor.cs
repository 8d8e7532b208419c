/*
 * Asks the Windows shell for the large or small icon tied to a file's extension and returns it as
 * a managed Icon, or null when the shell supplies none.
 */
using System;
using System.IO;
using LanriNia.Communicator.Utilities;
using Win32 = LanriNia.Communicator.Utilities.Win32;
using System.Runtime.InteropServices;
using System.Drawing;

namespace LanriNia.Communicator.EmailEngine
{
	internal static class IconExtractor
	{
		[DllImport( "user32.dll" )]
		private static extern bool DestroyIcon( IntPtr hIcon );
		public static Icon ExtractIcon( string fullFileName, bool largeIcon )
		{
			int retVal;
			Win32.SHFILEINFO info = new Win32.SHFILEINFO();
			FileInfo fi = new FileInfo( fullFileName );
			if( largeIcon )
			{
				// SHGFI_USEFILEATTRIBUTES makes the shell resolve the icon from the extension
				// alone, so the file itself need not exist.
				retVal = Win32.Shell.SHGetFileInfo( fi.Extension, 0, ref info, Marshal.SizeOf( info ), Win32.Shell.SHGFI_ICON | Win32.Shell.SHGFI_USEFILEATTRIBUTES | Win32.Shell.SHGFI_LARGEICON );
			}
			else
			{
				retVal = Win32.Shell.SHGetFileInfo( fi.Extension, 0, ref info, Marshal.SizeOf( info ), Win32.Shell.SHGFI_ICON | Win32.Shell.SHGFI_USEFILEATTRIBUTES | Win32.Shell.SHGFI_SMALLICON );
			}

			// A zero return means the shell found no icon.
			if( retVal != 0 )
			{
				// The icon copies the caller-owned handle in info.hIcon, which is then destroyed.
				Icon icon = (Icon)Icon.FromHandle( info.hIcon ).Clone();
				DestroyIcon( info.hIcon );
				return icon;
			}
			return null;
		}
	}
}
