/*
 * Wraps one file-system entry for a list row: its full path, name, lowercased extension and a
 * FileType that starts as UnknownType and is set to Folder by the document for directories.
 * PictureExtensionFilePath picks what a row's picture shows: the file itself for a small set of
 * picture extensions, otherwise a path from IconManager.
 */
using System.IO;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// Class that represents one ContentButton / row in the PictureChooserPopup
    /// </summary>
    internal class FileItem
    {


        /// <summary>
        /// Lowercase with a leading dot, compared against the extension the constructor lowercases,
        /// so a ".JPG" file also counts as a picture.
        /// </summary>
        private readonly string[] _supportedPictureFileTypes = { ".bmp", ".wmf", ".emf", ".jpg", ".gif", ".png" };
        private FileChooserDocument.FileType _fileType;
        private string _filePath;
        private string _fileName;
        private string _fileExtension;

        internal FileChooserDocument.FileType FileType
        {
            get
            {
                return _fileType;
            }
            set
            {
                _fileType = value;
            }
        }

        internal string FilePath
        {
            get
            {
                return _filePath;
            }
        }

        /// <summary>
        /// returns the file path for a concrete file extension
        /// icon file path is returned for every other file type
        /// </summary>
        internal string PictureExtensionFilePath
        {
            get
            {
                // Picture files are shown as their own image; all other items get an icon path
                // from IconManager.
                if (IsSupportedPictureFileType(this))
                {
                    return _filePath;
                }
                else
                {
                    return IconManager.getIconPath(this);
                }
            }
        }

        internal string Extension
        {
            get
            {
                return _fileExtension;
            }
        }

        internal string FileName
        {
            get
            {
                return _fileName;
            }
        }

        internal string FileNameWithoutExtension
        {
            get
            {
                return Path.GetFileNameWithoutExtension(_filePath);
            }
        }

        /// <summary>
        /// Leaves path, name and extension null.
        /// </summary>
        internal FileItem()
        {
            _fileType = FileChooserDocument.FileType.UnknownType;
        }

        internal FileItem(FileInfo file)
        {
            _filePath = file.FullName;
            _fileName = file.Name;
            _fileExtension = file.Extension.ToLower();
            _fileType = FileChooserDocument.FileType.UnknownType;
        }

        internal bool IsFolder()
        {
            return this.FileType == FileChooserDocument.FileType.Folder;
        }

        private bool IsSupportedPictureFileType(FileItem fileitem)
        {
            foreach (string ext in _supportedPictureFileTypes)
            {
                if (fileitem.Extension == ext)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
