/*
 * Builds the picture library on a background thread. LibraryBuilderThread runs LibraryBuilder on a
 * new thread. The builder first reloads the saved library file into the shared collection, then
 * scans each existing folder and its subfolders for every picture extension, inserting new files
 * in sorted order under the list's lock. Last, it writes the list back to the file. A static stop
 * flag is checked before each file so Close can end a build, and OnLoaded fires only when the
 * build was not stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer
{
    public delegate void OnLibraryLoadedEventHandler(object sender, EventArgs e);

    public class LibraryBuilder
    {
        /// <summary>
        /// Loads itemsCollection for each directory given
        /// </summary>
        public void LoadLibary(List<string> directories, ref ItemsCollection pictures, ref bool stop, string userLibPath)
        {
            try
            {
                Library.LoadLibraryFromFile(userLibPath, ref pictures);

                foreach (string dir in directories)
                {
                    if (Directory.Exists(dir))
                        BuildLibrary(dir, ref pictures, ref stop);
                    else
                        continue;
                }

                // An empty result is not written, so the saved file is left as it was.
                if (pictures.Items.Count == 0)
                    return;

                Library.SaveLibraryToFile(userLibPath, pictures);
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Loads itemsCollection from a given directory
        /// </summary>
        /// <param name="path">directory to load itemsCollection from</param>
        private void BuildLibrary(string path, ref ItemsCollection list, ref bool stop)
        {
            List<string> types = PictureViewerDocument.GetPictureExtensions();

            // The folder tree is scanned once per extension, so each folder is read eight times
            // per build.
            foreach (string type in types)
            {
                FileInfo[] files = this.GetPicturesByType(path, type);
                foreach (FileInfo file in files)
                {
                    // The stop flag is checked before each file, but only after the current
                    // extension's file scan has finished.
                    if (stop)
                        return;

                    // Files whose names start with a dot are skipped.
                    if (file.Name[0] == '.')
                        continue;

                    // The list's lock keeps the UI from reading or changing the list mid-insert.
                    lock (list.Items) this.SortingInsert(ref list, file);
                }
            }
        }

        /// <summary>
        /// Uses a bare Item built from the full path only for comparisons. An empty list gets a
        /// plain add; a file sorting after the last entry is appended and one before the first is
        /// put at index 0. Anything else is binary searched and inserted only when missing, so
        /// files already loaded from the saved library are not added twice. CreatePicture is called
        /// only when an insert happens.
        /// </summary>
        private void SortingInsert(ref ItemsCollection itemsCollection, FileInfo info)
        {
            if (itemsCollection.Items.Count == 0)
            {
                Picture newPicture = PictureViewerDocument.CreatePicture(info);
                itemsCollection.Items.Add(newPicture);
                return;
            }

            Item correspondingListItem = new Item(info.FullName, false, "", null);

            if (itemsCollection.Items[itemsCollection.Items.Count - 1].CompareTo(correspondingListItem) < 0)
            {
                Picture newPicture = PictureViewerDocument.CreatePicture(info);
                itemsCollection.Items.Add(newPicture);
                return;
            }

            if (itemsCollection.Items[0].CompareTo(correspondingListItem) > 0)
            {
                Picture newPicture = PictureViewerDocument.CreatePicture(info);
                itemsCollection.Items.Insert(0, newPicture);
                return;
            }

            // A miss returns the complement of the insertion point: -4 means the picture goes in
            // at index 3.
            int tester = itemsCollection.Items.BinarySearch(correspondingListItem, new ItemComparerById());
            if (tester < 0)
            {
                Picture newPict = PictureViewerDocument.CreatePicture(info);
                itemsCollection.Items.Insert(~tester, newPict);
            }

        }

        /// <summary>
        /// Gets an array of file names for a given directory wich match a given pattern
        /// </summary>
        /// <param name="directory">Parent directory</param>
        /// <param name="pattern">Filename pattern</param>
        /// <returns>Array of file names</returns>
        private FileInfo[] GetPicturesByType(string directory, string pattern)
        {
            DirectoryInfo dir = new DirectoryInfo(directory);
            List<FileInfo> list = new List<FileInfo>();
            this.CollectPictures(dir, pattern, list);

            return list.ToArray();
        }

        /// <summary>
        /// Adds the files of a directory and its subfolders matching a pattern, skipping folders
        /// that cannot be read.
        /// </summary>
        private void CollectPictures(DirectoryInfo dir, string pattern, List<FileInfo> list)
        {
            // Recurses through all subfolders. An UnauthorizedAccessException skips the rest of
            // that folder only; other exceptions reach LoadLibary's handler.
            try
            {
                list.AddRange(dir.GetFiles(pattern, SearchOption.TopDirectoryOnly));
                foreach (DirectoryInfo sub in dir.GetDirectories())
                    this.CollectPictures(sub, pattern, list);
            }
            catch (UnauthorizedAccessException) { }
        }

    }

    public class LibraryBuilderThread
    {
        #region Fields

        private Thread _builderThread;
        private LibraryBuilder _builder;
        private ItemsCollection _pictures;
        private List<string> _searchDirs;
        /// <summary>
        /// Static and passed by ref into the scan loop, so a Close call from another thread is seen
        /// while the scan runs.
        /// </summary>
        private static bool _stop = false;
        private static bool _forced = false;
        private string _userLibPath = "";

        #endregion

        public event OnLibraryLoadedEventHandler OnLoaded;

        public LibraryBuilderThread(ref ItemsCollection pictures, List<string> searchDirs, string userLibPath)
        {
            _builder = new LibraryBuilder();
            _pictures = pictures;
            _searchDirs = searchDirs;
            _userLibPath = userLibPath;
        }
        /// <summary>
        /// Thread body: after the build, OnLoaded fires only when no stop was asked for.
        /// </summary>
        public void BuildLibary()
        {
            _builder.LoadLibary(_searchDirs, ref _pictures, ref _stop, _userLibPath);
            if (!_stop)
            {
                EventHelper.Fire(OnLoaded, this, EventArgs.Empty);
            }
        }

        public void Start(bool forced)
        {
            _builderThread = new Thread(new ThreadStart(BuildLibary));
            _builderThread.Name = "Picture library Builder Thread";
            _forced = forced;
            _builderThread.Start();
        }

        /// <summary>
        /// Sets the stop flag and waits up to five times 500 ms (2.5 s) for the thread to end, then
        /// aborts it. The flag is cleared at the end so the next build can run.
        /// </summary>
        public void Close()
        {
            if (_builderThread != null && _builderThread.IsAlive)
            {
                try
                {
                    _stop = true;

                    // Application.DoEvents handles pending window messages during each wait.
                    for (int i = 0; (_builderThread.IsAlive && i < 5); i++)
                    {
                        Thread.Sleep(500);
                        Application.DoEvents();
                    }

                    if (_builderThread.IsAlive)
                        _builderThread.Abort();

                }
                catch (Exception ) { }
            }
            _stop = false;
        }

    }
}
