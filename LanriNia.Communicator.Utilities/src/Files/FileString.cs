/*
 * Holds one path string and gets its name, extension and directory from FileInfo, which does not
 * need the file to exist.
 */
using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    public class FileString
    {
        private readonly string _fullName;

        /// <summary>
        /// An empty path works only for ToString; the methods that build a FileInfo throw on it.
        /// </summary>
        public FileString()
        {
            _fullName = "";
        }

        public FileString(string str)
        {
            _fullName = str;
        }

        public override string ToString()
        {
            return _fullName;
        }


        public string GetShortFileName()
        {
            var fileInfo = new FileInfo(_fullName);
            return fileInfo.Name;
        }

        public string GetShortFileNameNoExt()
        {
            var shortFileName = GetShortFileName();
            // Cuts at the last dot: C:\docs\report.v2.txt gives report.v2, and a name such as
            // .profile gives an empty string.
            var extStartPos = shortFileName.LastIndexOf('.');
            if (extStartPos != -1)
                shortFileName = shortFileName.Substring(0, extStartPos);
            return shortFileName;
        }

        public string GetFullFileNameNoExt()
        {
            var fileName = GetShortFileNameNoExt();
            return Path.Combine(GetDirectory(), fileName);
        }

        public string GetExtension()
        {
            var fileInfo = new FileInfo(_fullName);
            return fileInfo.Extension;
        }

        public string GetDirectory()
        {
            var fileInfo = new FileInfo(_fullName);
            return fileInfo.DirectoryName;
        }

        public static bool FileExists(string fileName)
        {
            var fileInfo = new FileInfo(fileName);
            return fileInfo.Exists;
        }
    }
}
