/*
 * Registers the picture viewer with the host as a plugin. The constructor builds one
 * PictureViewerDocument over six filters and gives that same instance to every command and button
 * type, then adds the page properties and variables. The host drives the plugin through
 * notifications and overrides. Page open and close reset scrolling, colors and cached per-page
 * values, user switches save and reload the picture library, and a null display document stops the
 * slideshow. Per-page property values such as the browser name and the show-only-pictures flag are
 * read from the active page on first use and cached until the next page open or close clears them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands;
using LanriNia.Communicator.PictureViewer.ButtonTypes;
using LanriNia.Communicator.PictureViewer.PluginVariables;
using LanriNia.Communicator.PictureViewer.PluginProperties;
using LanriNia.Communicator.PictureViewer.Forms;
using LanriNia.Communicator.Utilities;

using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer
{

    /// <summary>
    /// Plugin entry point that owns the single shared document and caches values read from the
    /// active page's properties.
    /// </summary>
    public class PictureViewerPlugin : PluginClass
    {
        /// <summary>
        /// Subfolder name that UserLoggedIn appends to the user's settings folder to build the
        /// directory where settings are kept.
        /// </summary>
        public const string SettingsFolder = "Picture Viewer";

        /// <summary>
        /// Created once in the constructor. Every command receives it through its Document
        /// property, and every button type receives it through its constructor.
        /// </summary>
        private PictureViewerDocument _document;
        /// <summary>
        /// Cached browser name for the current page. Null means it has not been read yet, and
        /// GetBrowserName fills it on first use. Page open and close clear it through the
        /// LastBrowserName setter.
        /// </summary>
        private String _lastBrowserName;
        /// <summary>
        /// Set to true on page close. Outside code reads and writes it through
        /// ThumbnailScrollCheck.
        /// </summary>
        private bool _thumbnailScrollCheck;

        public bool ThumbnailScrollCheck
        {
            get { return _thumbnailScrollCheck; }
            set { _thumbnailScrollCheck = value; }
        }

        /// <summary>
        /// Cached show-only-pictures value for the current page. It stays Undefined until
        /// GetUseOnlyPictures reads the page property.
        /// </summary>
        private Tristate _lastShowOnlyPictures = new Tristate(Tristate.Undefined);
        /// <summary>
        /// Value seen on the page before. GetUseOnlyPictures compares it with the new value to
        /// decide whether the browser's scroll position must be reset.
        /// </summary>
        private Tristate _previousShowOnlyPictures = new Tristate(Tristate.Undefined);
        public static bool WaitingForPopup = false;
        /// <summary>
        /// Name that GetBrowserName returns whenever the page's IsGlobal property is true, so every
        /// such page gets the same name.
        /// </summary>
        private const string _globalBrowserName = "{28C25719-E636-49c9-9838-3B7B80255CFF}";

        /// <summary>
        /// Every command and button type must be added before its wiring loop below. One added
        /// afterwards would not get Plugin set, and a command would also miss Document.
        /// </summary>
        public PictureViewerPlugin()
            : base()
        {
            ID = "{B2E8AE17-84DB-41b7-B905-80A57D753552}";
            Name = LanriNia.Communicator.PictureViewer.Properties.Resources.PluginName;
            Description = LanriNia.Communicator.PictureViewer.Properties.Resources.PluginDescription;
            ShowConfigure = true;
            ConfigureText = LanriNia.Communicator.PictureViewer.Properties.Resources.ConfigureLabel;
            // Filters the document can switch between. The list is handed to the document and not
            // kept here.
            List<Filter> filters = new List<Filter>();
            filters.Add(new AllFilter());
            filters.Add(new DirectoryFilter());
            filters.Add(new DateFilter());
            filters.Add(new WebCamFilter());
            filters.Add(new LatelyAddedFilter());
            filters.Add(new AlbumFilter());
            _document = new PictureViewerDocument(filters);
            //Commands
            Commands.Add(new PictureViewerSettings());
            Commands.Add(new ChangeViewMode());
            Commands.Add(new GoToTop());
            Commands.Add(new ScrollThumbnails());
            Commands.Add(new BrowserSelectByIndex());
            Commands.Add(new SelectThumbnail());
            Commands.Add(new SelectCurrentPictures());
            Commands.Add(new DeselectCurrentPictures());
            Commands.Add(new ChangeSelectionMode());
            Commands.Add(new BrowserEditDescription());
            Commands.Add(new AddDescription());
            Commands.Add(new BrowserRotate());
            Commands.Add(new BrowserDelete());
            Commands.Add(new BrowserPrint());
            Commands.Add(new InsertSelectedToAlbum());
            Commands.Add(new SelectGroup());
            Commands.Add(new ScrollOnlyGroups());
            Commands.Add(new ReadDescription());
            Commands.Add(new NavigateInViewer());
            Commands.Add(new ViewerRotate());
            Commands.Add(new ViewerDelete());
            Commands.Add(new ViewerPrint());
            Commands.Add(new PlayPauseSlideshow());
            Commands.Add(new ChangeSlideshowSpeed());
            Commands.Add(new ActivateAlbum());
            Commands.Add(new ScrollAlbums());
            Commands.Add(new BeginCreateNewAlbum());
            Commands.Add(new AlbumEditAlbumName());
            Commands.Add(new AcceptAlbumName());
            Commands.Add(new MoveAlbum());
            Commands.Add(new SetViewerFromAlbum());
            Commands.Add(new RemoveActiveAlbum());
            Commands.Add(new ScrollAlbumsPictures());
            Commands.Add(new SelectAlbumPictureByIndex());
            Commands.Add(new SelectAlbumPicture());
            Commands.Add(new AlbumChangeSelectionMode());
            Commands.Add(new AlbumEditDescription());
            Commands.Add(new AlbumSetDescription());
            Commands.Add(new MoveAlbumPictures());
            Commands.Add(new RemoveAlbumPictures());
            Commands.Add(new SearchForNewFiles());
            Commands.Add(new UploadSelectedPictureToFacebook());
            Commands.Add(new ChoosePictureForContact());
            

            // The foreach casts each entry. Every item in Commands must therefore be a
            // PluginCommandClass<PictureViewerDocument>, or an InvalidCastException is thrown
            // while the plugin is constructed.
            foreach (PluginCommandClass<PictureViewerDocument> pluginCommandClass in Commands)
            {
                pluginCommandClass.Plugin = this;
                pluginCommandClass.Document = _document;
            }
            //Buttons
            ButtonTypes.Add(new PictureThumbnail(_document));
            ButtonTypes.Add(new PictureBackgroundItem(_document));
            ButtonTypes.Add(new ThumbnailLabel(_document));
            ButtonTypes.Add(new BrowserDescriptionItem(_document));
            ButtonTypes.Add(new BrowserCreatedPictureItem(_document));
            ButtonTypes.Add(new BrowserAddedPictureItem(_document));
            ButtonTypes.Add(new PictureThumbnailSelectedIndicator(_document));
            ButtonTypes.Add(new ThumbnailScrollInfo(_document));
            ButtonTypes.Add(new SelectedCount(_document));
            ButtonTypes.Add(new CurrentFilterName(_document));
            ButtonTypes.Add(new ChoosedPictureThumbnail(_document));
            ButtonTypes.Add(new LanriNia.Communicator.PictureViewer.ButtonTypes.BrowserPictureDescription(_document));
            ButtonTypes.Add(new BrowserSelectedFileName(_document));
            ButtonTypes.Add(new BrowserSelectedCreated(_document));
            ButtonTypes.Add(new BrowserSelectedAdded(_document));
            ButtonTypes.Add(new OnlyGroups(_document));
            ButtonTypes.Add(new OnlyGroupsScrollStatus(_document));
            ButtonTypes.Add(new ViewerDisplay(_document));
            ButtonTypes.Add(new ViewerPictureDescription(_document));
            ButtonTypes.Add(new ViewerFileName(_document));
            ButtonTypes.Add(new ViewerCreated(_document));
            ButtonTypes.Add(new ViewerAdded(_document));
            ButtonTypes.Add(new AlbumNameItem(_document));
            ButtonTypes.Add(new AlbumPreviewItem(_document));
            ButtonTypes.Add(new AcitveAlbumIndicator(_document));
            ButtonTypes.Add(new AlbumScrollInfo(_document));
            ButtonTypes.Add(new CurrentAlbumName(_document));
            ButtonTypes.Add(new AlbumPictureThumbnail(_document));
            ButtonTypes.Add(new AlbumPictureDescriptionItem(_document));
            ButtonTypes.Add(new AlbumPictureLabel(_document));
            ButtonTypes.Add(new AlbumPictureCreatedItem(_document));
            ButtonTypes.Add(new AlbumPictureAddedItem(_document));
            ButtonTypes.Add(new AlbumPictureSelectedIndicator(_document));
            ButtonTypes.Add(new AlbumPictureScrollInfo(_document));
            ButtonTypes.Add(new MostSelectedAlbumPicture(_document));
            ButtonTypes.Add(new AlbumSelectedPictureDescription(_document));
            ButtonTypes.Add(new AlbumSelectedPictureFileName(_document));
            ButtonTypes.Add(new AlbumSelectedPictureCreated(_document));
            ButtonTypes.Add(new AlbumSelectedIndex(_document));
            ButtonTypes.Add(new LibraryCount(_document));
            // The same cast rule applies here: every entry must be a
            // PluginButtonTypeClass<PictureViewerDocument>.
            foreach (PluginButtonTypeClass<PictureViewerDocument> pluginButtonTypeClass in ButtonTypes)
            {
                pluginButtonTypeClass.Plugin = this;
            }
            //PluginProperties
            PluginProperties.Add(new IsGlobal());
            PluginProperties.Add(new LocalGroupName());
            PluginProperties.Add(new BackgroundColor());
            PluginProperties.Add(new FrameColor());
            PluginProperties.Add(new TextColor());
            PluginProperties.Add(new ShowOnlyPictures());
            //Plugin Variables
            Variables.Add(new AlbumName());
            Variables.Add(new AlbumPictureDescription());
            Variables.Add(new LanriNia.Communicator.PictureViewer.PluginVariables.BrowserPictureDescription());
            foreach(PluginVariableClass pluginVariableClass in Variables){
                pluginVariableClass.Plugin = this;
            }
        }

        public override String PluginPropertiesText
        { // the text that appears in the page properties dialog
            get
            {
                return LanriNia.Communicator.PictureViewer.Properties.Resources.PluginPropertiesText;
            }
        }

        /// <summary>
        /// The int is cast to NotifyConstants. Any ID not matched below falls through with no
        /// effect, and extraInformation is not used.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            switch ((NotifyConstants)notifyID)
            {
                // Album state is reset and colors are marked for re-initialisation. The cached
                // browser name and show-only flag are cleared so the next page reads its own
                // properties.
                case NotifyConstants.PageClose:
                    _document.PictureLibrary.AlbumManager.ResetAfterPageClose();
                    PictureAlbum openedPictureAlbum = _document.PictureLibrary.AlbumManager.CurrentAlbum;
                    if (openedPictureAlbum != null) 
                    {
                        openedPictureAlbum.ResetAfterPageClose();
                    }
                    _document.ColorManager.Initiated = false;
                    LastBrowserName = null;                    
                    // The current value becomes the previous one before being cleared, so
                    // GetUseOnlyPictures can tell whether the next page differs. For example, true
                    // followed by true leaves the scroll position alone.
                    _previousShowOnlyPictures = _lastShowOnlyPictures;
                    _lastShowOnlyPictures = Tristate.Undefined;
                    _thumbnailScrollCheck = true;
                    break;
                // Acts only when a display document exists and RunView is true. Unlike close, it
                // resets scrolling rather than page-close state and also resets the
                // multiselectable lists.
                case NotifyConstants.PageOpen: //new page is loaded
                    if (DisplayDocument != null && DisplayDocument.RunView)
                    {
                        _document.PictureLibrary.AlbumManager.ResetScrolling();
                        PictureAlbum albumWithChangedPage = _document.PictureLibrary.AlbumManager.CurrentAlbum;
                        if (albumWithChangedPage != null)
                        {
                            albumWithChangedPage.ResetScrolling();
                        }
                        _document.ColorManager.Initiated = false;
                        ResetSelectableLists();
                        LastBrowserName = null;                        
                        _previousShowOnlyPictures = _lastShowOnlyPictures;
                        _lastShowOnlyPictures = Tristate.Undefined;
                    }
                    break;
                case NotifyConstants.WebcamPictureTaken:
                    _document.FireOnWebPictureTaken();
                    break;
            }
        }
        
        /// <summary>
        /// Only OK with Changed set replaces the watched directories, saves the settings and
        /// reloads the library. Cancel, or OK with nothing changed, leaves everything as it was.
        /// </summary>
        public override void ShowConfigureDialog()
        {
            Settings configureForm = new Settings();
            if (configureForm.ShowDialog() == DialogResult.OK) // when press OK, save everything
            {
                if (configureForm.Changed)
                {
                    // Clearing first makes the saved list exactly the form's paths, with no
                    // entries left over from before.
                    Properties.Settings.Default.WatchDirs.Clear();
                    foreach (String path in configureForm.Paths)
                    {
                        Properties.Settings.Default.WatchDirs.Add(path);
                    }
                    Properties.Settings.Default.Save();
                    // The library is reloaded only after the new directory list has been saved.
                    _document.PictureLibrary.Load(false);
                }
                
            }
        }

        /// <summary>
        /// Order matters. The library is saved while the old user's session is still open, then the
        /// session is closed, and only then are filters and page handlers reset for the next user.
        /// </summary>
        public override void PrepareSwitchUser()
        {
            _document.PictureLibrary.Save(); // save before load of a new user library
            _document.PictureLibrary.CloseUserSession();
            _document.ResetAllFilters();
            _document.ResetAllPageHandlers(); // reset handlers so playpausable buttons will update       
        }

        /// <summary>
        /// DisplayDocument is dereferenced here, so it must already be set.
        /// </summary>
        public override void UserLoggedIn(string userName) // new user logged in
        {
            // For example, a settings folder of C:\Settings gives C:\Settings\Picture Viewer\. The
            // trailing backslash lets a file name be appended directly.
            string filePath = DisplayDocument.Application.ActiveUser.GetDefaultFolder(VSCommunicatorLib.UserFolder.SettingsFolder) + "\\" + SettingsFolder + "\\";
            Properties.Settings.Default.SetDirectory(filePath); // save the file access path for settings next time
            _document.PictureLibrary.AfterUserLoggedIn(filePath);
        }

        /// <summary>
        /// The base call runs first, so the plugin's own DisplayDocument is updated before the
        /// document's copy.
        /// </summary>
        public override void SetDisplayDocument(VSCommunicatorLib.DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);
            _document.DisplayDocument = displayDocument;
            if (displayDocument == null) // if page closes, stop slideshow and save library
            {
                _document.PictureLibrary.Viewer.Stop();
                _document.PictureLibrary.Close();
            }
        }

        /// <summary>
        /// The three property lists are passed by ref so the form can change them. On OK the page
        /// handlers are reset so buttons use the new values. The return value tells the caller
        /// whether the dialog was accepted.
        /// </summary>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage, ref List<PluginPropertyValue> propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {
            PictureViewerProperties pictureViewerPropertiesWindow = new PictureViewerProperties(DisplayDocument, this, ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages);
            DialogResult result = pictureViewerPropertiesWindow.ShowDialog();
            if (result == DialogResult.OK)
            {                
                _document.ResetAllPageHandlers();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The name of the browser is not known when an xml-creation is being done and the plugin properties therefore cannot be reached
        /// When xmlloading the name is not known, since the browsername contains a pageId that is not yet known and is available. 
        /// In Display PreStart the name could be known since the xml-file can be opened and read, but the pageId is not given. This is only available in Display Start
        /// therefore this method caches the browser name.
        /// </summary>
        public string GetBrowserName()
        {
            // The property is read only once per page. IsGlobal chooses between the fixed global
            // name and the page's LocalGroupName value.
            if (_lastBrowserName == null)
            {
                VSCommunicatorLib.Page pg = DisplayDocument.Display.ActivePage;
                // This ID is IsGlobal's. Boolean.Parse throws FormatException unless the stored
                // text is "True" or "False" (case-insensitive). The default, true.ToString(),
                // gives "True".
                bool useGlobal = Boolean.Parse(GetPluginPropertyValue("{80CD2EAE-67E7-4b71-A013-F19BD643D393}", pg));

                if (useGlobal) 
                {
                    LastBrowserName = _globalBrowserName;
                }
                else 
                {
                    // This ID is LocalGroupName's. Any non-null result, including an empty one, is
                    // cached and not read again until the name is cleared.
                    LastBrowserName = base.GetPluginPropertyValue("{5B37ABFB-B446-4c21-9770-E9539D7C336E}", pg);
                }
            }
            return _lastBrowserName;
        }

        /// <summary>
        /// Reads ShowOnlyPictures from the active page once per page. For example, if the previous
        /// page had false and this one has true, the browser's scrolling is reset and previous
        /// becomes true. A second call on the same page skips the read because the value is no
        /// longer Undefined.
        /// </summary>
        public Boolean GetUseOnlyPictures()
        {
            if (_lastShowOnlyPictures.IsUndefined)
            {
                VSCommunicatorLib.Page pg = DisplayDocument.Display.ActivePage;
                // This ID is ShowOnlyPictures'. FromBool fills the cached Tristate, so later calls
                // on this page take the fast path.
                _lastShowOnlyPictures.FromBool(Boolean.Parse(GetPluginPropertyValue("{4BAD2BAE-7FA9-473b-9EB2-7F20E0655EC7}", pg)));
                if (_lastShowOnlyPictures != _previousShowOnlyPictures)
                {
                    _previousShowOnlyPictures = _lastShowOnlyPictures;
                    // The handler is looked up with the cached _lastBrowserName, not through
                    // GetBrowserName. It is whatever name has been cached for this page, or null
                    // if GetBrowserName has not run yet.
                    _document.GetPageHandler(_lastBrowserName, "").SetScrolling(ScrollType.Absolute, 0, -1);
                }
            }
            return _lastShowOnlyPictures.IsTrue;
        }

        /// <summary>
        /// Write-only setter. Setting null also resets the scrolling of all other lists, which is
        /// how page open and close clear that state together with the cached name.
        /// </summary>
        private String LastBrowserName
        {
            set
            {
                if (value == null)
                {
                    _document.OtherListsScrollManager.ResetAll();
                }
                _lastBrowserName = value;
            }
        }

        /// <summary>
        /// Resets every button type that implements ResetableMultiselectableList. It is called only
        /// on page open.
        /// </summary>
        private void ResetSelectableLists()
        {
            foreach (IPluginButtonType pluginButtonType in ButtonTypes)
            {
                if (pluginButtonType is ResetableMultiselectableList)
                {
                    ((ResetableMultiselectableList)pluginButtonType).Reset();
                }
            }
        }

        /// <summary>
        /// Offers the plugin's user.config for per-user settings handling. It returns null when
        /// there is no display document or when the setting reports no paths, and never returns an
        /// empty list.
        /// </summary>
        public override System.Collections.Generic.List<PluginUserSetting> UserSettings()
        {
            if (DisplayDocument != null)
            {
                List<PluginUserSetting> pluginUserSettingsList = new List<PluginUserSetting>();
                PluginUserSetting pluginUserSetting = new PluginUserSetting(Properties.Resources.PictureViewerUserSettingsName, Properties.Resources.PictureViewerUserSettingsDescription, 2);
                // DirectoryPath is concatenated with no separator, so it must already end with a
                // backslash.
                String ConfigPath = Properties.Settings.Default.DirectoryPath + "user.config";
                if (System.IO.File.Exists(ConfigPath))
                {
                    pluginUserSetting.AddUserSettingsPath(ConfigPath, false, false);
                }
                if (pluginUserSetting.GetUserSettingsCount() > 0)
                {
                    pluginUserSettingsList.Add(pluginUserSetting);
                    return pluginUserSettingsList;
                }
                return null;
            }
            return null;
        }
    }
}
