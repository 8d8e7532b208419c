/*
 * Holds two path helpers. RelativePathTo compares directory segments without regard to case and
 * builds a relative path; when none can be formed it returns the target unchanged.
 * IsPathASubsetOfOtherPath tests whether the shorter of two paths is the same directory as the
 * longer one or an ancestor of it.
 */
using System;
using System.Collections.Specialized;
using System.IO; 

namespace LanriNia.Communicator.Utilities.Files
{
    public class PathUtil
    {
        public static string RelativePathTo(string fromDirectory, string toPath)
        {
            if (fromDirectory == null)
            {
                throw new ArgumentNullException("fromDirectory");
            }
            if (toPath == null)
            {
                throw new ArgumentNullException("toPath");
            }
            // Rooted paths on different roots, such as C:\ and D:\, have no relative form, so the
            // target is returned as it is.
            if (Path.IsPathRooted(fromDirectory) && Path.IsPathRooted(toPath))
            {
                if (string.Compare(Path.GetPathRoot(fromDirectory), Path.GetPathRoot(toPath), ignoreCase: true) != 0)
                {
                    return toPath;
                }
            }
            var relativePath = new StringCollection();
            // Only DirectorySeparatorChar splits segments, and a trailing separator leaves an
            // empty last segment.
            var fromDirectories = fromDirectory.Split(Path.DirectorySeparatorChar);

            var toDirectories = toPath.Split(Path.DirectorySeparatorChar);

            var length = Math.Min(fromDirectories.Length, toDirectories.Length);

            var lastCommonRoot = -1;

            // find common root
            int x;
            for (x = 0; x < length; x++)
            {
                if (string.Compare(fromDirectories[x], toDirectories[x], ignoreCase: true) != 0)
                    break;
                lastCommonRoot = x;
            }
            // If the first segments differ there is no common base, so the target is returned
            // unchanged.
            if (lastCommonRoot == -1)
            {
                return toPath;

            }
            // add relative folders in from path

            for (var i = lastCommonRoot + 1; i < fromDirectories.Length; i++)
            {
                // Each remaining from-segment adds one step up, except empty ones. Example: from
                // C:\a\b to C:\a\c\f.txt the paths share C: and a, b adds .., then c and f.txt
                // follow, giving ..\c\f.txt.
                if (fromDirectories[i].Length > 0)
                {
                    relativePath.Add("..");
                }
            }
            // add to folders to path
            for (var i = lastCommonRoot + 1; i < toDirectories.Length; i++)
            {
                relativePath.Add(toDirectories[i]);
            }
            // create relative path
            string[] relativeParts = new string[relativePath.Count];
            relativePath.CopyTo(relativeParts, 0);
            return string.Join(Path.DirectorySeparatorChar.ToString(), relativeParts);
        }

        public static bool IsPathASubsetOfOtherPath(string firstPath, string secondPath)
        {
            if (string.IsNullOrWhiteSpace(firstPath))
            {
                throw new ArgumentException("firstPath");
            }
            if (string.IsNullOrWhiteSpace(secondPath))
            {
                throw new ArgumentException("secondPath");
            }
            // When both lengths are equal, firstPath is taken as the candidate ancestor.
            var shortestPath = firstPath.Length > secondPath.Length
                                          ? secondPath
                                          : firstPath;
            var dirInfo = new DirectoryInfo(shortestPath);

            var longestPath = firstPath.Length > secondPath.Length
                                          ? firstPath
                                          : secondPath;
            var curDirInfo = new DirectoryInfo(longestPath);

            // FullName resolves relative paths against the current directory before the
            // comparison.
            if (dirInfo.FullName == curDirInfo.FullName)
            {
                return true;
            }

            var isSubSetFlag = false;

            while (curDirInfo.Parent != null)
            {
                // Trailing separators are trimmed because a root's FullName ends in one, and the
                // comparison is case-sensitive. For C:\a and C:\a\b\c this matches on the second
                // step up.
                if (curDirInfo.Parent.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) == dirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))
                {
                    isSubSetFlag = true;
                    break;

                }
                curDirInfo = curDirInfo.Parent;
            }
            return isSubSetFlag;

        }
    }
}
