using System.IO;
using Drawing = System.Drawing;

namespace LanriNia.Communicator.FileChooserPopup
{
	/// <summary>
	/// FileItem is for internal use only. Private, not exported. Should not be accessed by other plugins.
	/// FileItem should not be accessed by other assemblies.
	/// It represents a file or a folder.
	/// </summary>
	class FileItem
	{
		/// <summary>
		/// Building the item also looks up or creates its cached icon file, so constructing one can
		/// touch the disk and show an error dialog.
		/// </summary>
		public FileItem(string Path)
		{
			_fileInfo = new FileInfo(Path);
			iconPath = IconManager.getIconPath(this);
		}

		public string Name()
		{
			return _fileInfo.Name;
		}

		public string Extension
		{
			get
			{
				// Lower-cased so icon lookups by extension treat ".JPG" and ".jpg" as one key.
				return _fileInfo.Extension.ToLower();
			}
		}

		public string FilePath
		{
			get
			{
				return _fileInfo.FullName;
			}
		}

		public override string ToString()
		{
			return _fileInfo.Name;
		}

		public Drawing.Icon GetIcon()
		{
			return Drawing.Icon.ExtractAssociatedIcon(_fileInfo.FullName);
		}

		public bool IsFolder()
		{
			// Checks the directory attribute bit rather than whether the path exists, so folders
			// and files share one type.
			return (_fileInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
		}

		public string iIconPath()
		{
			return iconPath;
		}

		private readonly FileInfo _fileInfo;
		private readonly string iconPath;
	}
}
