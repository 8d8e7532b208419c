/*
 * Gives file metadata through an IFileInfo taken from a static, replaceable factory. Tests can
 * supply fake file information through SetupFactory, and Reset returns to the FileInfo-based
 * default. Each wrapper fetches its IFileInfo once, in the constructor, and every property
 * forwards to it. A factory change therefore affects only wrappers created afterwards.
 */
using System;
using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    public class FileInfoWrapper
    {
        private readonly IFileInfo _fileInfoInstance;

        private class DefaultFileInfoFactory : IFileInfoFactory
        {
            public IFileInfo Get(string path)
            {
                return new DefaultFileInfo(path);
            }
        }

        /// <summary>
        /// Default implementation that forwards each member to a System.IO.FileInfo built from the
        /// given path; only Attributes adds handling of its own.
        /// </summary>
        private class DefaultFileInfo : IFileInfo
        {
            private FileInfo _fileInfoInstance;

            public DefaultFileInfo(string path)
            {
                _fileInfoInstance = new FileInfo(path);
            }

            public bool Exists { get { return _fileInfoInstance.Exists; } }
            public long Length { get { return _fileInfoInstance.Length; } }
            public string Name { get { return _fileInfoInstance.Name; } }
            public string FullName { get { return _fileInfoInstance.FullName; } }
            public string Extension { get { return _fileInfoInstance.Extension; } }
            public FileAttributes Attributes
            {
                get 
                {
                    // Attributes never throws: a missing file and any exception while reading
                    // attributes both yield FileAttributes.Normal, so a caller can't tell an
                    // ordinary file from an absent or unreadable one.
                    try
                    {
                        if (File.Exists(_fileInfoInstance.FullName))
                        {
                            return File.GetAttributes(_fileInfoInstance.FullName);
                        }
                    }
                    catch (Exception)
                    {
                        return FileAttributes.Normal;
                    }
                    return FileAttributes.Normal;
                }
            }
        }

        /// <summary>
        /// Shared by all instances; the static constructor sets the default, and only SetupFactory
        /// or Reset replace it.
        /// </summary>
        private static IFileInfoFactory _factory;

        public FileInfoWrapper(string fileName)
        {
            _fileInfoInstance = _factory.Get(fileName);
        }        

        static FileInfoWrapper()
        {
            _factory = new DefaultFileInfoFactory();
        }

        public static void SetupFactory(IFileInfoFactory factory)
        {
            _factory = factory;
        }

        public static void Reset()
        {
            _factory = new DefaultFileInfoFactory();
        }

        public bool Exists 
        { 
            get 
            {
                return _fileInfoInstance.Exists;
            } 
        }

        public long Length 
        { 
            get { return _fileInfoInstance.Length; } 
        }

        public string Name 
        { 
            get { return _fileInfoInstance.Name; } 
        }

        public string FullName 
        { 
            get { return _fileInfoInstance.FullName; } 
        }

        public string Extension 
        { 
            get { return _fileInfoInstance.Extension; } 
        }

        public FileAttributes Attributes
        {
            get
            {
                return _fileInfoInstance.Attributes;
            }
        }
    }
}
