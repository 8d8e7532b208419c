using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    public interface IFileInfo
    {
        bool Exists { get; }

        long Length { get; }

        string Name { get; }

        string FullName { get; }

        string Extension { get; }

        FileAttributes Attributes { get; }
    }

    public interface IFileInfoFactory
    {
        IFileInfo Get(string path);
    }
}
