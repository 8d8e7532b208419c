/*
 * Document of the picture viewer plugin. It owns the Library, links every available filter to that
 * library and to itself, and relays viewer frame changes, webcam pictures and description edits as
 * its own events, refreshing the host window where asked. Static helpers supply the default watch
 * folders, the shared pictures folder from the registry, the picture extensions and a Picture
 * built from a file. The first filter in the available list is the default filter, and the
 * library's Pictures collection is the default item set.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using ExceptionHandler = LanriNia.Communicator.Utilities.ExceptionHandler;
using LanriNia.Communicator.PictureViewer.Forms;
using System.IO;
using LanriNia.Communicator.PluginUtilities.Displays;
using Microsoft.Win32;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer
{
    public delegate void OnWebPictureTakenEventHandler(object sender, EventArgs a);
    public delegate void OnViewerChangedEventHandler(object sender, OnViewerChangedEventArgs e);
    public delegate void DescriptionChangedEventHandler(object sender, EventArgs a);


    public class PictureViewerDocument : BrowseItemsDocument
    {
        #region Fields

        private Library _library;

        private TempFile _dirPicture;
        private TempFile _backPicture;

        private SelectedItemsColorManager _colorManager = new SelectedItemsColorManager();

        private ScrollManager _otherListsScrollManager = new ScrollManager();

        #endregion

        #region Events

        public event OnWebPictureTakenEventHandler OnWebPictureTaken;
        public event OnViewerChangedEventHandler OnViewerChanged;
        public event DescriptionChangedEventHandler OnDescriptionChanged;

        #endregion

        public PictureViewerDocument(List<Filter> availableFilters)
            : base(availableFilters)
        {
            this._library = new Library(this);

            // Every filter is cast to PictureViewerFilter, so any other Filter type in the list
            // throws InvalidCastException here.
            foreach (Filter f in _availableFilters)
            {
                ((PictureViewerFilter)f).PictureLibrary = this._library;
                ((PictureViewerFilter)f).Document = this;
            }

            this._library.Viewer.OnPlayNextFrame += new OnViewerChangedEventHandler(Viewer_OnPlayNextFrame);
        }

        #region Properties

        public ScrollManager OtherListsScrollManager { get { return this._otherListsScrollManager; } }

        public SelectedItemsColorManager ColorManager
        {
            get { return _colorManager; }
            set { _colorManager = value; }
        }

        public string DefaultGroupPicture
        {
            get
            {
                // The temp file is made on first read and reused after that.
                if (this._dirPicture == null)
                {
                    _dirPicture = new TempFile(Properties.Resources.folder_128, "groupPic.png");
                }

                return this._dirPicture.Path;
            }
        }

        public string DefaultBackPicture
        {
            get
            {
                if (this._backPicture == null)
                {
                    _backPicture = new TempFile(Properties.Resources.back_128, "groupPic.png");
                }
                return this._backPicture.Path;
            }
        }

        public Library PictureLibrary
        {
            get { return _library; }
        }

        /// <summary>
        /// Gets the libray picture count.
        /// </summary>
        public int LibraryCount
        {
            get { return this._library.Pictures.Items.Count; }
        }
        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Forwards the viewer event with its original sender; the host window is refreshed only
        /// when RefreshAfter is set and a display document exists.
        /// </summary>
        private void Viewer_OnPlayNextFrame(object sender, OnViewerChangedEventArgs e)
        {
            EventHelper.Fire(OnViewerChanged, sender, e);

            if (e.RefreshAfter && _displayDocument != null)
                _displayDocument.Application.Tools.Window.Refresh();
        }

        public void FireOnWebPictureTaken()
        {
            EventHelper.Fire(OnWebPictureTaken, this, EventArgs.Empty);
            if (_displayDocument != null)
                _displayDocument.Application.Tools.Window.Refresh();
        }

        public void FireOnDescriptionChanged()
        {
            EventHelper.Fire(OnDescriptionChanged, this, EventArgs.Empty);
        }
        #endregion
        #region Public
        /// <summary>
        /// Saves first because the reload starts by reading the library file back; false skips a
        /// forced rebuild.
        /// </summary>
        public void SearchForNewFiles()
        {
            _library.Save();
            this._library.ReloadLibrary(false);
        }

        public void ResetAllFilters()
        {
            foreach (Filter filter in _availableFilters)
            {
                ((PictureViewerFilter)filter).ClearOutput();
            }
        }

        /// <summary>
        /// Drops a single empty entry, then, if no folders remain, fills in the shared and user
        /// pictures folders, skipping empty results, and saves the settings. For example, WatchDirs
        /// [""] becomes [] and is then filled.
        /// </summary>
        public static void FindAndSaveDefaultPictureDirs()
        {
            if (LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs.Count == 1 && LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs[0] == "")
                LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs.RemoveAt(0);

            if (LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs.Count == 0)
            {
                LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs = new StringCollection();
                string commonPictures = PictureViewerDocument.GetCommonPicturesFolder();
                string currentPictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

                if (commonPictures != "")
                    LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs.Add(commonPictures);
                if (currentPictures != "")
                    LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs.Add(currentPictures);
                LanriNia.Communicator.PictureViewer.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Gets a a path to the folder which contains the pictures shared to all computer users
        /// </summary>
        /// <returns>The public pictures folder</returns>
        public static string GetCommonPicturesFolder()
        {
            try
            {
                // Returns "" when the key or the CommonPictures value is missing, and also after
                // showing any exception.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                // Without the key (no Windows registry here) there is no shared pictures folder.
                if (key == null)
                    return "";
                // Registry.GetValue needs the full key name, which is taken from the opened key.
                // Null is returned when the value is absent.
                object result = Registry.GetValue(key.Name, "CommonPictures", null);
                if (result != null)
                    return result.ToString();

                return "";
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
                return "";
            }
        }

        /// <summary>
        /// Gets an array of file types allowed by the plugin
        /// </summary>
        /// <returns>Allowed pictures file types</returns>
        public static List<String> GetPictureExtensions()
        {
            return new List<string> { "*.jpg", "*.jpeg", "*.bmp", "*.png", "*.gif", "*.tif", "*.wmf", "*.emf" };
        }

        /// <summary>
        /// Needs the display document to be set; the folder comes from the host's active user.
        /// </summary>
        public string GetWebCamDir()
        {
            return this._displayDocument.Application.ActiveUser.GetDefaultFolder(VSCommunicatorLib.UserFolder.vsWebCamDefFolder);
        }

        /// <summary>
        /// The creation time is taken from the file, the added time is the current time, and the
        /// file name is passed as well.
        /// </summary>
        public static Picture CreatePicture(FileInfo fileInfo)
        {
            return new Picture(fileInfo.FullName, fileInfo.CreationTime, DateTime.Now, fileInfo.Name);
        }
        #endregion

        #endregion

        #region Overriden Methods

        protected override Filter GetDefaultFilter()
        {
            return _availableFilters[0];
        }

        protected override ItemsCollection GetDefaultItems()
        {
            return _library.Pictures;
        }

        /// <summary>
        /// After a page change the page handler's last filter resets the viewer.
        /// </summary>
        protected override void OnChangedPageHandler()
        {
            ((PictureViewerFilter)_lastReturnedPageHandler.LastFilter).SetViewer();
        }
        #endregion
    }

    /// <summary>
    /// Holds the selection colors and an Initiated flag. All three colors start at -1 and Initiated
    /// at false; values are only stored and read back.
    /// </summary>
    public class SelectedItemsColorManager
    {
        private int _backgroundColor = -1;
        private int _textColor = -1;
        private int _borderColor = -1;
        private bool _initiated = false;

        public bool Initiated
        {
            get { return _initiated; }
            set { _initiated = value; }
        }

        public int BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public int TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public int BackgruoundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }
    }
}
