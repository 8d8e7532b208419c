/*
 * Holds an attachment's display name and its path on disk, and makes temporary copies of the file.
 * One copy is saved under the display name; the other is a bitmap of the shell's icon for the
 * file's extension, or the plain copy when no icon is found. IsPicture is decided by the display
 * name's extension.
 */
using System;
using System.IO;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using System.Drawing;
namespace LanriNia.Communicator.EmailEngine
{
	public class Attachment_Old
	{
		private string _name;
		private string _fullFileName;

		public Attachment_Old( string name, string fullFileName )
		{
			// An empty name falls back to the file part of the path, so ("", @"C:\a\b.txt") gives
			// "b.txt". A null name is stored unchanged, and if both arguments are empty the name
			// stays null.
			if( name != "" )
				_name = name;
			else if ( fullFileName != "" )
			{
				FileInfo info = new FileInfo( fullFileName );
				_name = info.Name;
			}
			_fullFileName = fullFileName;
		}

		public string FullFileName
		{
			get
			{
				return _fullFileName;
			}
			set
			{
				_fullFileName = value;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public bool IsPicture
		{
			get
			{
				try
				{
					FileInfo fileInfo = new FileInfo( _name );
					// The extension comes from the display name, not from the full path, and is
					// compared in lower case, so "Photo.JPG" counts as a picture.
					switch( fileInfo.Extension.ToLower() )
					{
						case ".bmp":
						case ".jpg":
						case ".gif":
						case ".wmf":
						case ".emf":
						case ".png":
						case ".tif":
							return true;
						default:
							return false;
					}
				}
				catch( Exception ex )
				{
					ExceptionHandler.ShowException( ex );
				}
				return false;
			}
		}

		public TempFile CreateNamedTempFile()
		{
			return new TempFile( _fullFileName, Name ) { Tag = _fullFileName };
		}

		public TempFile CreateIconTempFile()
		{
			// The real file copy lets the shell resolve an icon for its extension; without an icon
			// the copy itself is returned.
			TempFile actualFile = new TempFile( _fullFileName, Name );
			Icon attachmentIcon = IconExtractor.ExtractIcon( actualFile.Path, true );
            if (attachmentIcon != null)
            {
                actualFile.Dispose();
                TempFile tempIcon = new TempFile(new byte[0], "icon.bmp");
                attachmentIcon.ToBitmap().Save( tempIcon.Path );
                tempIcon.Tag = _fullFileName;
                return tempIcon;
            }
            else
            {
                return actualFile;
            }
		}
	}
}
