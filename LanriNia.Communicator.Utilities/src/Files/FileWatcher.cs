/*
 * Adapts FileSystemWatcher to IFileSystemWatcher by implementing each interface member explicitly
 * and forwarding it to the inherited property or event. Code written against the interface can
 * then receive a real watcher here or a substitute in tests. Because the implementations are
 * explicit, they are reachable only through an IFileSystemWatcher reference. Through a FileWatcher
 * reference the base members are used directly, with the same effect.
 */
using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    public class FileWatcher : FileSystemWatcher, IFileSystemWatcher
    {
        public FileWatcher()
            : base()
        {
        }

        #region IFileSystemWatcher Members

        string IFileSystemWatcher.Path
        {
            get
            {
                return base.Path;
            }
            set
            {
                base.Path = value;
            }
        }

        NotifyFilters IFileSystemWatcher.NotifyFilter
        {
            get
            {
                return base.NotifyFilter;
            }
            set
            {
                base.NotifyFilter = value;
            }
        }

        bool IFileSystemWatcher.IncludeSubdirectories
        {
            get
            {
                return base.IncludeSubdirectories;
            }
            set
            {
                base.IncludeSubdirectories= value;
            }
        }

        /// <summary>
        /// The accessors attach and detach handlers on the base event itself, so a handler removed
        /// through the interface stops receiving the watcher's notifications.
        /// </summary>
        event FileSystemEventHandler IFileSystemWatcher.Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        event FileSystemEventHandler IFileSystemWatcher.Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        event RenamedEventHandler IFileSystemWatcher.Renamed
        {
            add
            {
                base.Renamed += value;
            }
            remove
            {
                base.Renamed -= value;
            }
        }

        bool IFileSystemWatcher.EnableRaisingEvents
        {
            get
            {
                return base.EnableRaisingEvents;
            }
            set
            {
                base.EnableRaisingEvents = value;
            }
        }
        #endregion
    }
}
