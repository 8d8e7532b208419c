/*
 * Answers directory-existence checks through a replaceable IDirectoryFactory. Tests can swap in a
 * substitute with SetupFactory, and Reset restores the default, which uses Directory.Exists.
 */
using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    public class DirectoryWrapper
    {
        private class DefaultIDirectory : IDirectory
        {
            public bool Exists(string path)
            {
                return Directory.Exists(path);
            }
        }

        private class DefaultDirectoryFactory : IDirectoryFactory
        {
            public IDirectory Get()
            {
                return new DefaultIDirectory();
            }
        }

        private static IDirectory _directory;
        private static IDirectoryFactory _factory;

        static DirectoryWrapper()
        {
            _factory = new DefaultDirectoryFactory();
        }

        public static void SetupFactory(IDirectoryFactory directoryFactory)
        {
            _factory = directoryFactory;
        }

        public static void Reset()
        {
            _factory = new DefaultDirectoryFactory();
        }

        public static bool Exists(string path)
        {
            // Asks the factory for a new IDirectory on every call, so a factory set by
            // SetupFactory takes effect on the very next check.
            _directory = _factory.Get();
            return _directory.Exists(path);
        }
    }
}
