using System.Collections.Generic;
using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    public interface IFileEnumerator
    {
        IEnumerable<string> GetFilesInTheDirectory(string directory, List<string> patterns, SearchOption searchOption);

        FileAttributes GetFileAttributes(string fullFilePath);
    }
}
