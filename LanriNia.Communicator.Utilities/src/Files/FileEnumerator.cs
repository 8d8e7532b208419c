/*
 * Lists files whose names match a set of wildcard patterns by walking a directory with the native
 * FindFirstFile/FindNextFile calls, and descends into subdirectories when asked. The public method
 * checks its input, resolves the full path and demands path-discovery permission. It then turns
 * the patterns into one case-insensitive regex through FileExtension.BuildFileFilterPattern and
 * hands that regex to the recursive walker. Results are collected eagerly into a list of full
 * paths rather than yielded lazily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using LanriNia.Communicator.Utilities.Properties;

namespace LanriNia.Communicator.Utilities.Files
{
    using LanriNia.Communicator.Utilities.Win32;

    public class FileEnumerator : IFileEnumerator
    {
        /// <summary>
        /// This method uses a native implementation.
        /// </summary>
        public IEnumerable<string> GetFilesInTheDirectory(string directory, List<string> patterns, SearchOption searchOption)
        {
            if (directory == null)
            {
                throw new ArgumentException("directory");
            }

            if (patterns == null || patterns.Count == 0)
            {
                throw new ArgumentNullException("pattern");
            }

            if (!Directory.Exists(directory))
            {
                throw new DirectoryNotFoundException(String.Format(UtilRes.DirectoryDoesNotExist, directory));
            }

            string fullDirectoryPath = Path.GetFullPath(directory);
            new FileIOPermission(FileIOPermissionAccess.PathDiscovery, directory).Demand();
            return GetFilesFromDirectoryInternal(fullDirectoryPath, searchOption, FileExtension.BuildFileFilterPattern(patterns.ToArray()));
        }

        private IEnumerable<String> GetFilesFromDirectoryInternal(String directory, SearchOption searchOption, Regex fileFilter)
        {
            var directoryFiles = new List<String>();

            WIN32_FIND_DATA ffdMain;

            // Lists entries with the "*.*" mask and filters names with the regex afterwards, so
            // subdirectories are still found for recursion even when their names match none of the
            // patterns.
            var filePath = Path.Combine(directory, "*.*");
            var hResult = IntPtr.Zero;
            try
            {
                hResult = Kernel.FindFirstFile(filePath, out ffdMain);
                if (hResult == Win32Defs.INVALID_HANDLE_VALUE)
                {
                    // An invalid handle, for example on an unreadable directory, yields an empty
                    // list rather than an exception, so one failing subfolder does not abort the
                    // rest of a recursive walk.
                    return directoryFiles;
                }

                do
                {
                    if ((ffdMain.dwFileAttributes & (int)FileAttributes.Directory) == (int)FileAttributes.Directory)
                    {
                        // Skipping "." and ".." keeps the recursion from re-entering the same
                        // directory or its parent; with TopDirectoryOnly, directory entries are
                        // ignored entirely.
                        if (ffdMain.cFileName != "." && ffdMain.cFileName != ".." && searchOption == SearchOption.AllDirectories)
                        {
                            directoryFiles.AddRange(GetFilesFromDirectoryInternal(Path.Combine(directory, ffdMain.cFileName), searchOption, fileFilter));
                        }
                    }
                    else if (fileFilter.IsMatch(ffdMain.cFileName))
                    {
                        directoryFiles.Add(Path.Combine(directory, ffdMain.cFileName));
                    }
                }
                while (Kernel.FindNextFile(hResult, out ffdMain));
            }
            finally
            {
                Kernel.FindClose(hResult);
            }

            return directoryFiles;
        }

        public FileAttributes GetFileAttributes(string fullFilePath)
        {
            return File.GetAttributes(fullFilePath);
        }
    }
}
