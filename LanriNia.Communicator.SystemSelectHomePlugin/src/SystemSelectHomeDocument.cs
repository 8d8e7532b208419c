/*
 * Holds the state behind the home-display selection buttons: candidate home display files, a
 * highlighted index, a scroll status and attributes for the highlighted preview. The owning plugin
 * assigns Plugin and DisplayDocument. Initialize proceeds only once a display document is set, and
 * then scans the user's home folder and a registry-configured folder for .cdd files.
 * GetPossibleHomeDisplaysListing joins those files with the user's recent displays, and the
 * highlighted index and its path lookup both work against that joined list. Uninitialize drops the
 * scanned data so that a later Initialize reads the disk again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using JetBrains.Annotations;
using Microsoft.Win32;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Files;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
	[PublicAPI]
    public class SystemSelectHomeDocument : IContentContextCollectionProvider
    {
        #region Public Types
        public enum HomePreviewType
        {
            ThumbNail,//Icon only, no text.
            Name,
            Description,
            ThumbNailAndName
        }
        #endregion

        #region Member Variables
        private DisplayDocument _displayDocument;
        private SystemSelectHomePlugin _plugin;
        private ButtonAttributes _selectedHomePreviewItemAttributes;
        private List<String> _availableHomeFiles;

        /// <summary>
        /// True only between a successful Initialize and the next Uninitialize. Calling Initialize
        /// without a display document leaves it false.
        /// </summary>
        private bool _isInitialized = false;

        /// <summary>
        /// Stored for callers and reset to 0 by ResetScrollValues.
        /// </summary>
        private int _availableHomeScrollStatus;

        /// <summary>
        /// Indexes the joined array from GetPossibleHomeDisplaysListing, not _availableHomeFiles
        /// alone.
        /// </summary>
        private int _highlightedHomeIndex;
        #endregion Member Variables

        #region Constructor
        public SystemSelectHomeDocument()
            : base()
        {
            _displayDocument = null;
            _plugin = null;
            _selectedHomePreviewItemAttributes = null;

            _availableHomeFiles = null;
            _highlightedHomeIndex = 0;

            ResetScrollValues();
        }

        /// <summary>
        /// Only clears references; nothing is disposed here.
        /// </summary>
        ~SystemSelectHomeDocument()
        {
            ReleaseObjects();
        }
        #endregion Constructor

        #region IContentContextCollectionProvider Member
        public IContentContextCollection ContentContextCollection
        {
            get
            {
                return _displayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Leaves Plugin and DisplayDocument in place, so a later Initialize can rescan for the
        /// next user.
        /// </summary>
        public void Uninitialize()
        {
            _selectedHomePreviewItemAttributes = null;
            _availableHomeFiles = null;
            _isInitialized = false;
        }

        /// <summary>
        /// Populate the initial set of the document.
        /// </summary>
        public void Initialize()
        {
            // Without a display document the user home folder cannot be resolved, so the call does
            // nothing.
            if (_displayDocument != null)
            {
                _isInitialized = true;

                ReadUserHomeFilesFromDisk();

                _selectedHomePreviewItemAttributes = new ButtonAttributes();
            }
        }

        #endregion Public Methods

        #region Public Properties
        public bool IsInitialized
        {
            get { return _isInitialized; }
        }

        public SystemSelectHomePlugin Plugin
        {
            get
            {
                return _plugin;
            }
            set
            {
                _plugin = value;
            }
        }

        public DisplayDocument DisplayDocument
        {
            get
            {
                return _displayDocument;
            }
            set
            {
                _displayDocument = value;
            }
        }

        public int HighlightedHomeIndex
        {
            get
            {
                return _highlightedHomeIndex;
            }
            set
            {
                _highlightedHomeIndex = value;
            }
        }

        public int AvailableHomeScrollStatus
        {
            get
            {
                return _availableHomeScrollStatus;
            }
            set
            {
                _availableHomeScrollStatus = value;
            }
        }

        public ButtonAttributes HighlightedHomePreviewItemAttributes
        {
            get
            {
                return _selectedHomePreviewItemAttributes;
            }
        }
        #endregion Public Properties

        #region Public Utilities

        public void ResetValues()
        {
            ResetScrollValues();
            ResetSelectionValues();
        }

        /// <summary>
        /// Builds a fresh array on each call. Disk files come first, in _availableHomeFiles order,
        /// followed by the recent displays from user options, skipping slots where ExistsAt is
        /// false. Returns null rather than an empty array when both sources are empty. Before
        /// Initialize, the disk part is empty.
        /// </summary>
        public string[] GetPossibleHomeDisplaysListing()
        {
            List<String> homeList = new List<String>();

            if (_availableHomeFiles != null && _availableHomeFiles.Count > 0)
            {
                for (int i = 0; i < _availableHomeFiles.Count; i++)
                {
                    homeList.Add(_availableHomeFiles[i]);
                }
            }
            SelectedDisplaysCollection recentDisplaysMenu = _displayDocument.Application.ActiveUser.UserOptions.SelectedDisplaysCollection;

            if (recentDisplaysMenu != null && recentDisplaysMenu.Count > 0)
            {
                for (int i = 0; i < recentDisplaysMenu.Count; i++)
                {
                    if (recentDisplaysMenu.ExistsAt(i))
                    {
                        homeList.Add(recentDisplaysMenu.GetAt(i));
                    }
                }
            }

            if (homeList.Count > 0)
            {
                String[] homeArray = new string[homeList.Count];
                for (int i = 0; i < homeList.Count; i++)
                {
                    homeArray[i] = homeList[i];
                }

                return homeArray;
            }
            return null;
        }

        public string GetCurrentHomeFullPath()
        {
            return _displayDocument.Application.ActiveUser.UserOptions.GeneralOptions.UserHome;
        }

        /// <summary>
        /// Example: with three disk files and two recent displays the listing has five entries.
        /// Index 4 yields the second recent display, while index 5 or -1 yields an empty string.
        /// </summary>
        public String GetHighlightedUserHomeFullPath()
        {
            string[] displayListing = GetPossibleHomeDisplaysListing();

            if (displayListing != null && _highlightedHomeIndex >= 0 && _highlightedHomeIndex < displayListing.Length)
            {
                return displayListing[_highlightedHomeIndex];
            }
            return string.Empty;
        }

        public string GetDisplayThumbnail(string displayFullPath)
        {
            VSCommunicatorLib.PageSetInfo pageSetInfo = _displayDocument.Application.Tools.PageSetInfoProvider.GetPageSetInfo(displayFullPath);
            return pageSetInfo.IconPath;
        }

        public string GetDisplayDescription(string displayFullPath)
        {
            return _displayDocument.Application.Tools.DisplayThumbnailCollection.GetDisplayPurposeInformation(displayFullPath);
        }

        /// <summary>
        /// Null or empty input returns an empty string without building a FileString.
        /// </summary>
        public string GetDisplayShortName(string displayFullPath)
        {
            if (!string.IsNullOrEmpty(displayFullPath))
            {
                FileString file = new FileString(displayFullPath);

                return (file.GetShortFileNameNoExt());
            }

            return String.Empty;
        }
        #endregion Public Utilities

        #region Private Utitilies
        /// <summary>
        /// Files under the user home folder are sorted first, then the custom folder's files are
        /// inserted in front without sorting. For example, home files B.cdd and A.cdd plus custom
        /// X.cdd end up as X, A, B, all as full paths.
        /// </summary>
        private void ReadUserHomeFilesFromDisk()
        {
            _availableHomeFiles = new List<string>();

            string homePath = GetUserHomeDirectory();

            AddHompagesFromDirectory(homePath);

            _availableHomeFiles.Sort();

            String customHomePageFolder = GetCustomHomePageFolder();

            AddHompagesFromDirectory(customHomePageFolder);
        }

        /// <summary>
        /// Reads the "Home Page Folder" value from a machine-wide registry key. A missing key or
        /// missing value gives an empty string, which AddHompagesFromDirectory treats as no folder.
        /// Exceptions such as SecurityException are reported through ExceptionHandler and also give
        /// an empty string.
        /// </summary>
        private static string GetCustomHomePageFolder()
        {
	        try
	        {
		        RegistryKey parent = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\LanriNia\CYLARIA Communicator\4\Installed System Page Sets\");

		        if (parent != null)
		        {
                    object returnResult = Registry.GetValue(parent.Name, @"Home Page Folder", string.Empty);
                    if (returnResult != null)
                    {
                        return returnResult.ToString();
                    }
		        }
                return string.Empty;

            }
	        catch (Exception ex)
	        {
		        ExceptionHandler.ShowException(ex);
                return string.Empty;
	        }

        }

        /// <summary>
        /// Searches all subfolders. An error while listing is reported and nothing from this folder
        /// is added, while entries from earlier calls are kept.
        /// </summary>
        private void AddHompagesFromDirectory(string homePath )
        {
            if (string.IsNullOrEmpty(homePath) || !Directory.Exists(homePath)) return;
            
            string[] homes = null;

            if (Directory.Exists(homePath))
            {
                try
                {
                    homes = Directory.GetFiles(homePath, "*.cdd", System.IO.SearchOption.AllDirectories);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                    return;
                }
                
            }

            if (homes != null && homes.Length > 0)
            {
                // Inserting at index 0 places these files ahead of everything already in the list.
                _availableHomeFiles.InsertRange(0, homes);
            }
        }
        
        private void ResetScrollValues()
        {
            _availableHomeScrollStatus = 0;
        }

        private void ResetSelectionValues()
        {
            _highlightedHomeIndex = 0;
        }

        private void ReleaseObjects()
        {
            DisplayDocument = null;

            _plugin = null;

            _selectedHomePreviewItemAttributes = null;

            _availableHomeFiles = null;
        }

        /// <summary>
        /// Returns an empty string when no display document is set, which turns the folder scan
        /// into a no-op.
        /// </summary>
        private string GetUserHomeDirectory()
        {
            if (_displayDocument != null)
            {
                return _displayDocument.Application.ApplicationPaths.UserHomeDisplaysPath;
            }

            return string.Empty;
        }
        #endregion Private Utitilies
    }
}
