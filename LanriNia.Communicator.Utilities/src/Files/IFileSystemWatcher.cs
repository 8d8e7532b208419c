using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    public interface IFileSystemWatcher
    {
        string Path { get; set; }

        NotifyFilters NotifyFilter { get; set; }

        bool IncludeSubdirectories { get; set; }

        event FileSystemEventHandler Created;

        event FileSystemEventHandler Deleted;

        event RenamedEventHandler Renamed;

        bool EnableRaisingEvents { get; set; }
    }
}
