/*
 * Holds the user's picture library: one ItemsCollection, the selection in the order items were
 * picked, the album and viewer managers, and the library file on disk. AfterUserLoggedIn sets the
 * settings directory, file path and webcam folder, and marks the library ready. Load then starts a
 * LibraryBuilderThread that fills the same collection while a timer fires building change events
 * until loading ends. Adds and deletes keep the list sorted so QuickFind can binary search it, and
 * each change fires OnLibraryContentChanged. The static ready and file flags are shared by every
 * instance and by the static file methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer.Forms;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using ExceptionHandler = LanriNia.Communicator.Utilities.ExceptionHandler;
using Timer = LanriNia.Communicator.PictureViewer.Forms.Timer;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer
{
    public class Library
    {
        #region Constants

        /// <summary>
        /// Joined to the user settings directory in AfterUserLoggedIn to give the path of the saved
        /// library.
        /// </summary>
        private const string _libraryFileName = "PictureLibrary.txt";
        #endregion

        #region Fields

        private List<string> _roots;
        private bool _libraryLoaded;
        private LibraryBuilderThread _builderThread;
        private DateTime _loadingStart;
        private string _userLibPath;
        /// <summary>
        /// Static, so it is shared by every Library and by the static LoadLibraryFromFile. Load
        /// returns at once while it is false, so a second Load cannot start while a build is
        /// running.
        /// </summary>
        private static bool _libraryReady = true;
        /// <summary>
        /// Static guard: LoadLibraryFromFile and SaveLibraryToFile return without doing anything
        /// while the other, or another call of the same, sits between setting and clearing it.
        /// </summary>
        private static bool _fileLock = false;
        private ViewerManager _viewer;

        private PictureViewerDocument _document;
        private AlbumManager _albumManager;
        private string _userSettingsDir;

        /// <summary>
        /// Load passes this field to the builder thread, which fills this same instance; every read
        /// or change of its Items takes that list's lock.
        /// </summary>
        private ItemsCollection _pictures = new ItemsCollection(null, new List<Item>());
        private Timer _timerForm = new Timer();
        /// <summary>
        /// Items in the order they were selected; the last entry is what GetMostSelected returns.
        /// </summary>
        private List<Item> _lastSelectedItems = new List<Item>();

        /// <summary>
        /// Static because the static IsInUserFolders reads it; it is set in AfterUserLoggedIn.
        /// </summary>
        private static string _webCamDir = "";
        #endregion

        #region Events

        public event OnLibraryContentChangedEventHandler OnLibraryContentChanged;

        #endregion

        public Library(PictureViewerDocument document)
        {
            _document = document;
            _albumManager = new AlbumManager(this);
            _viewer = new ViewerManager(this);

            // While a build runs, every tick fires a building change event (see
            // _timerForm_OnTick).
            _timerForm.OnTick += new EventHandler(_timerForm_OnTick);
        }

        #region Properties

        #region Public

        public AlbumManager AlbumManager
        {
            get { return _albumManager; }
        }

        public ViewerManager Viewer
        {
            get { return _viewer; }
        }

        public List<Item> LastSelectedItems
        {
            get { return _lastSelectedItems; }
        }

        public bool Loaded
        {
            get { return _libraryLoaded; }
        }

        public bool Ready
        {
            get { return _libraryReady; }
            set { _libraryReady = value; }
        }

        public ItemsCollection Pictures
        {
            get { return _pictures; }
        }

        /// <summary>
        /// Toggles selection on the library's own instance found by QuickFind. A selected item is
        /// deselected and dropped from the selection list; otherwise it is marked and appended. An
        /// item not in the library is ignored.
        /// </summary>
        public void Select(Item item)
        {
            Item toSelect = QuickFind(item);
            if (toSelect != null)
            {
                if (toSelect.IsSelected)
                {
                    toSelect.IsSelected = false;
                    // Matched by ID, so the entry is removed even when the list holds another
                    // object for the same picture.
                    this._lastSelectedItems.Remove(_lastSelectedItems.Find(i => i.ID == toSelect.ID));
                    return;
                }

                toSelect.IsSelected = true;
                this._lastSelectedItems.Add(toSelect);
            }
        }

        public PictureViewerDocument Document
        {
            get { return _document; }
        }

        #endregion

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Clears IsSelected on the library instances of the remembered items, then empties the
        /// list. On an empty library it returns early and leaves the list as it is.
        /// </summary>
        public void DeselectAll()
        {
            if (this._pictures.Items.Count == 0)
                return;

            foreach (Item item in this._lastSelectedItems)
            {
                Item p2 = QuickFind(item);
                if (p2 != null)
                    p2.IsSelected = false;
            }

            _lastSelectedItems.Clear();

        }

        public Item GetMostSelected()
        {
            if (_lastSelectedItems.Count > 0)
                return _lastSelectedItems[_lastSelectedItems.Count - 1];

            return null;
        }
        /// <summary>
        /// Binary searches the list under its lock with ItemComparerById and returns the library's
        /// own instance. It returns null for a null argument or no match. The result is only right
        /// while the list stays sorted in that comparer's order.
        /// </summary>
        public Item QuickFind(Item toSearch)
        {
            if (toSearch != null)
            {
                lock (this._pictures.Items)
                {
                    int position = this._pictures.Items.BinarySearch(toSearch, new ItemComparerById());
                    if (position >= 0 && position < this._pictures.Items.Count)
                        return this._pictures.Items[position];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns at once while a build is running. Otherwise it fills in default watch folders if
        /// none are set, gathers the folders to scan, saves albums, and stops any earlier builder.
        /// It then starts a new build, passing rebuild to the builder's Start.
        /// </summary>
        public void Load(bool rebuild)
        {
            if (!_libraryReady)
                return;

            _libraryReady = false;
            PictureViewerDocument.FindAndSaveDefaultPictureDirs();
            _roots = GetPictureDirectories();

            _albumManager.Save(this._userSettingsDir);

            // Stopping the earlier builder first keeps two threads from filling the same
            // collection.
            if (_builderThread != null)
            {
                Close();
            }

            // The builder fills this same collection instance on its own thread while the UI reads
            // it; both take the list's lock for each read or change.
            _builderThread = new LibraryBuilderThread(ref _pictures, _roots, _userLibPath);
            _builderThread.OnLoaded += new OnLibraryLoadedEventHandler(PictureLibraryBuilderThread_Loaded);
            // Loaded stays false until the builder's OnLoaded handler runs; until then the timer
            // keeps firing building events.
            this._libraryLoaded = false;
            _timerForm.Start();

            this._loadingStart = DateTime.Now;
            _builderThread.Start(rebuild);

        }

        /// <summary>
        /// Unhooking before stopping means a build that ends during the stop cannot mark the
        /// library loaded.
        /// </summary>
        public void Close()
        {
            if (_builderThread != null)
            {
                _builderThread.OnLoaded -= PictureLibraryBuilderThread_Loaded;
                _builderThread.Close();
                _builderThread = null;
            }
        }

        /// <summary>
        /// Forcing _libraryReady to true lets Load's guard pass even if a stopped build left it
        /// false. Filter outputs are cleared before the new load starts.
        /// </summary>
        public void ReloadLibrary(bool rebuild)
        {
            if (_builderThread != null)
            {
                Close();
            }

            _libraryReady = true;
            _document.ResetAllFilters();
            Load(rebuild);
        }

        /// <summary>
        /// Handler for the builder's OnLoaded. It marks the library loaded and ready, stops the
        /// timer, loads albums from the settings directory, and fires a final building change.
        /// </summary>
        private void PictureLibraryBuilderThread_Loaded(object sender, EventArgs e)
        {
            _libraryLoaded = true;
            _libraryReady = true;
            _timerForm.Stop();

            _albumManager.Load(this._userSettingsDir);

            EventHelper.Fire(OnLibraryContentChanged, this, new OnLibraryContentChangedEventArgs(ChangeReason.building));
        }

        /// <summary>
        /// Both flags end up false, so Load and Save do nothing until AfterUserLoggedIn marks the
        /// library ready again.
        /// </summary>
        public void CloseUserSession()
        {
            _libraryLoaded = false;
            _libraryReady = false;
            lock (_pictures.Items) _pictures.Items.Clear();
            _lastSelectedItems.Clear();
            _albumManager.CloseUserSession();
            _viewer.Clear();
            Close();
        }

        /// <summary>
        /// Inserts each new picture at its sorted place, skipping groups, non-Picture items and
        /// items BinarySearch already finds. A miss returns the bitwise complement of the insertion
        /// point: -3 gives ~(-3) = 2, so the item goes in at index 2. Only the newly inserted items
        /// go into the itemsAdded event.
        /// </summary>
        public void Add(List<Item> pictures, bool fireAfter)
        {
            List<Item> added = new List<Item>();
            foreach (Item item in pictures)
            {
                if (item.IsGroup || !(item is Picture))
                    continue;
                lock (this._pictures.Items)
                {
                    int index = this._pictures.Items.BinarySearch(item);
                    if (index < 0)
                    {
                        this._pictures.Items.Insert(~index, item);
                        added.Add(item);
                    }
                }
            }

            if (fireAfter)
                EventHelper.Fire(OnLibraryContentChanged, this, new OnLibraryContentChangedEventArgs(ChangeReason.itemsAdded, added));
        }

        #endregion

        #region Private

        /// <summary>
        /// Keeps only the watch folders that exist on disk; the webcam folder is appended without
        /// that check.
        /// </summary>
        private List<string> GetPictureDirectories()
        {
            List<string> dirs = new List<string>();
            foreach (string current in LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs)
            {
                if (Directory.Exists(current))
                {
                    dirs.Add(current);
                }
            }
            dirs.Add(this._document.GetWebCamDir());

            return dirs;
        }

        /// <summary>
        /// Asks for a one-file confirmation when showPrompt is set, and does nothing for groups or
        /// missing files. It drops the display cache and deletes the file, then removes the picture
        /// from the selection, the albums and the library list before firing itemsRemoved.
        /// </summary>
        public void DeleteFile(Item pic, bool showPrompt)
        {
            if (showPrompt && CommunicatorMessageBox.Show(Properties.Resources.PluginName, string.Format(Properties.Resources.DeletionWarning, "1"), VsMsgBoxType.vsMsgBoxYesNo, VsMsgBoxIcon.vsMsgBoxIconExclamation) == VsMsgBoxResult.vsMsgBoxResultNo)
                return;

            if (pic.IsGroup)
                return;
            else
                if (!System.IO.File.Exists(pic.ID))
                    return;

            _document.DisplayDocument.PictureCollection.RemovePictureCache(pic.ID);
            System.IO.File.Delete(pic.ID);

            if (pic.IsSelected)
                _lastSelectedItems.Remove(_lastSelectedItems.Find(i => i.ID == pic.ID));

            List<Picture> list = new List<Picture>();
            list.Add((Picture)pic);
            _albumManager.Remove(list);
            // QuickFind takes the same lock inside this one; a Monitor lock can be re-entered by
            // the thread that holds it.
            lock (this._pictures.Items) this._pictures.Items.Remove(QuickFind(pic));

            List<Item> deleted = new List<Item>();
            deleted.Add(pic);
            EventHelper.Fire(OnLibraryContentChanged, this, new OnLibraryContentChangedEventArgs(ChangeReason.itemsRemoved, deleted));
        }

        /// <summary>
        /// Deletes every selected non-group item whose file exists, removes them from the albums in
        /// one call, and then clears the whole selection, skipped items included. The itemsRemoved
        /// event fires even when nothing was deleted.
        /// </summary>
        public void DeleteSelectedFiles(bool showPrompt)
        {
            if (_lastSelectedItems.Count == 0)
                return;

            if (showPrompt && CommunicatorMessageBox.Show(Properties.Resources.PluginName, string.Format(Properties.Resources.DeletionWarning, this._lastSelectedItems.Count), VsMsgBoxType.vsMsgBoxYesNo, VsMsgBoxIcon.vsMsgBoxIconExclamation) == VsMsgBoxResult.vsMsgBoxResultNo)
                return;

            List<Item> deleted = new List<Item>();
            List<Picture> deletedPics = new List<Picture>();
            foreach (Item item in _lastSelectedItems)
            {
                if (!item.IsGroup && System.IO.File.Exists(item.ID))
                {
                    _document.DisplayDocument.PictureCollection.RemovePictureCache(item.ID);
                    System.IO.File.Delete(item.ID);
                    deletedPics.Add((Picture)item);
                    lock (this._pictures.Items) this._pictures.Items.Remove(QuickFind(item));

                    deleted.Add(item);
                }
            }
            // The deleted pictures are taken out of the albums in one batch after the loop.
            _albumManager.Remove(deletedPics);
            _lastSelectedItems.Clear();

            EventHelper.Fire(OnLibraryContentChanged, this, new OnLibraryContentChangedEventArgs(ChangeReason.itemsRemoved, deleted));
        }
        /// <summary>
        /// Reads the format SaveLibraryToFile writes: a count, then for each picture its path, two
        /// tick values, the number of description lines, and those lines. A description written as
        /// "2", "a", "b" is read back as "a\nb". Entries whose file is gone or lies outside the
        /// user folders are dropped. _libraryReady is set false here and not restored; the
        /// Library's OnLoaded handler sets it back.
        /// </summary>
        public static void LoadLibraryFromFile(string userLibPath, ref ItemsCollection pictures)
        {
            if (_fileLock)
                return;
            _fileLock = true;

            // A missing file leaves the collection untouched.
            if (!System.IO.File.Exists(userLibPath))
            {
                _fileLock = false;
                return;
            }

            _libraryReady = false;
            // The collection is emptied before reading, so the file replaces its contents.
            lock (pictures.Items) pictures.Items.Clear();
            try
            {
                FileStream fs1 = new FileStream(userLibPath, FileMode.Open, FileAccess.Read);
                using (StreamReader sr = new StreamReader(fs1))
                {
                    int total = int.Parse(sr.ReadLine());
                    for (int j = 0; j < total; j++)
                    {
                        string p = sr.ReadLine();
                        long ticksC = long.Parse(sr.ReadLine());

                        long created = long.Parse(sr.ReadLine());
                        int items = int.Parse(sr.ReadLine());
                        string descr = "";

                        for (int i = 0; i < items; i++)
                        {
                            if (i > 0)
                                descr += "\n";
                            descr += sr.ReadLine();
                        }

                        if (System.IO.File.Exists(p) && Library.IsInUserFolders(p))
                        {
                            lock (pictures.Items) pictures.Items.Add(new Picture(p, descr, new DateTime(created), new DateTime(ticksC)));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any read or parse failure deletes the library file and keeps the entries read
                // before the failure.
                System.IO.File.Delete(userLibPath);
            }

            _fileLock = false;
        }

        /// <summary>
        /// Writes only once a build has finished and a user path exists, so a half-built list never
        /// replaces the file.
        /// </summary>
        public void Save()
        {
            if (_userLibPath != null && _libraryLoaded)
            {
                SaveLibraryToFile(_userLibPath, _pictures);
                _albumManager.Save(this._userSettingsDir);
            }
        }

        /// <summary>
        /// Writes the list under its lock in the layout LoadLibraryFromFile reads, splitting each
        /// description on '\n' into a line count and its lines. Each item is cast to Picture as the
        /// loop goes.
        /// </summary>
        public static void SaveLibraryToFile(string userLibPath, ItemsCollection pictures)
        {
            if (_fileLock)
                return;
            _fileLock = true;

            // FileMode.Create replaces any existing file.
            FileStream fs1 = new FileStream(userLibPath, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs1);
            lock (pictures.Items)
            {
                sw.WriteLine(pictures.Items.Count.ToString());
                foreach (Picture pic in pictures.Items)
                {
                    sw.WriteLine(pic.Path);
                    sw.WriteLine(pic.Added.Ticks.ToString());
                    sw.WriteLine(pic.Created.Ticks.ToString());
                    string[] split = pic.Description.Split('\n');
                    sw.WriteLine(split.Length.ToString());
                    for (int i = 0; i < split.Length; i++)
                    {
                        sw.WriteLine(split[i]);
                    }
                }
            }
            sw.Close();
            _fileLock = false;
        }

        /// <summary>
        /// Fires a building event on every tick; once the library is both loaded and ready the
        /// timer is stopped, but this last tick's event still fires.
        /// </summary>
        void _timerForm_OnTick(object sender, EventArgs e)
        {
            if (_libraryLoaded && _libraryReady)
                _timerForm.Stop();
            EventHelper.Fire(OnLibraryContentChanged, this, new OnLibraryContentChangedEventArgs(ChangeReason.building));
        }

        /// <summary>
        /// Checks if the directory of the given path is inside one of the watched picture directories
        /// or inside the webcam folder.
        /// No validation is made on the existance of the given path.
        /// </summary>
        /// <param name="path">
        /// Given file path.
        /// </param>
        /// <returns>
        /// True if the given path is in a watched folder or the Web Cam directory. False otherwise
        /// </returns>
        public static bool IsInUserFolders(string path)
        {
            // A plain prefix test on the file's directory name. For example, a file in
            // C:\Pics\2020 matches the root C:\Pics. With no watch folders the loop never runs, so
            // the result is false.
            foreach (string root in LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs)
            {
                string dir = Path.GetDirectoryName(path);
                if (dir.StartsWith(root) || dir.StartsWith(Library._webCamDir))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the same description on every selected item, each cast to Picture, and then raises
        /// the document's description event. With nothing selected it does nothing.
        /// </summary>
        public void AddDescription(string desc)
        {
            if (this._lastSelectedItems.Count == 0)
                return;

            foreach (Picture pic in this._lastSelectedItems)
            {
                pic.Description = desc;
            }

            _document.FireOnDescriptionChanged();
        }

        /// <summary>
        /// Has to run before Load or Save: it sets the paths they use and marks the library ready
        /// so Load's guard lets the first build through.
        /// </summary>
        public void AfterUserLoggedIn(string directory)
        {
            this._userSettingsDir = directory;
            this._userLibPath = Path.Combine(this._userSettingsDir, _libraryFileName);
            Library._webCamDir = this._document.GetWebCamDir();

            _libraryReady = true;
        }
        #endregion

        #endregion
    }
}
