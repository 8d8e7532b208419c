/*
 * Holds the browsing state of the file chooser: the current folder, the selected item, the scroll
 * offset and the filtered list of entries shown on list buttons. Reset starts a browse at a root
 * folder with an extension filter. Selecting a folder item through CurrentFileItemSelected changes
 * CurrentDirectoryPath, which re-enumerates the folder, resets the scroll offset and raises
 * OnUpdate. Button types read entries by their visible list index through GetFileItemListEntry,
 * which adds the scroll offset, and subscribe to OnUpdate to redraw. Commands drive navigation
 * through SetCurrentFileItem, ScrollUp, ScrollDown and OnBackCommand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// Document holding all date for the FileChooser plugin.
    /// </summary>
    /// <remarks>
    /// Supplies the FileChooser plugin (or other plugins) with various methods and properties to let the user 
    /// browse the file system.
    /// </remarks>
    /// 
    internal class FileChooserDocument
    {
        /// <summary>
        /// Enumeration of all types a file can have.
        /// </summary> 
        internal enum FileType
        {
            /// <summary>
            /// UnknownType is the first member and so the enum's default value. FileItem starts
            /// with it, ordinary files listed by enumerateCurrentDirectory keep it, and a failed
            /// lookup in getSupportedFileType returns it.
            /// </summary>
            UnknownType,
            Folder,
            PDFDocument,
            WordDocument,
            OutlookDocument,
            ExcelDocument,
            TextDocument,
            PageSetDocument,
            AudioFile,
            VideoFile,
            PictureFile
        }

        internal delegate void UpdateDelegate();
        /// <summary>
        /// Raised after the entry list is reloaded by a folder change and by the scroll methods;
        /// the list button types subscribe to redraw. Reset and the FileListOffset setter do not
        /// raise it.
        /// </summary>
        internal event UpdateDelegate OnUpdate;

        /// <summary>
        /// Path of the user's My Pictures folder, used as the start folder whenever Reset gets no
        /// root path.
        /// </summary>
        private readonly string            DEFAULT_SPECIAL_FOLDER = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
        /// <summary>
        /// Semicolon-separated extensions, each with a leading dot, which is the format
        /// checkCorrectFormat accepts. It is applied only when both root path and filter are empty.
        /// </summary>
        private string                     _defaultFileFilter     = ".bmp;.wmf;.emf;.jpg;.gif;.png";
        private string                     _defaultFolderPicturePath;
        private string                     _currentDirectoryPath;
        private FileItem                   _currentFileItemSelected;
        /// <summary>
        /// Key of the plugin that invoked the chooser. It goes back as the first parameter of the
        /// enable notification and is emptied once a file is chosen or the choice is cancelled.
        /// </summary>
        private string                     _lastInvoker           = string.Empty;
        private string                     _currentPictureFromPictureViewer;
        private List<FileItem>             _filesList;
        /// <summary>
        /// Lowercase extensions such as ".jpg"; an empty list lets every file through
        /// matchesTypesFilter. Folders are never filtered.
        /// </summary>
        private List<string>               _typesFilter;
        /// <summary>
        /// Index in _filesList of the entry shown on the first list button, so visible index i maps
        /// to entry i plus this offset.
        /// </summary>
        private int                        _scrolloffsetFileList;
        private Dictionary<string, FileType> _supportedFileExtensions ;
        
        /// <summary>
        /// Set without clamping and without raising OnUpdate, unlike ScrollUp and ScrollDown.
        /// </summary>
        internal int FileListOffset
        {
            get { return _scrolloffsetFileList; }
            set { _scrolloffsetFileList = value; }
        }

        internal string DefaultFolderPicturePath
        {
            get
            {
                // Created lazily on first read: the folder bitmap resource is written to a
                // temporary file once, and its path is cached for every later folder button.
                if (_defaultFolderPicturePath == null)
                {
                    PluginUtilities.TempFile tempFile = new PluginUtilities.TempFile(Properties.Resources.FolderBitmap, "sdojowfh");

                    _defaultFolderPicturePath = tempFile.Path;
                }

                return _defaultFolderPicturePath;
            }
        }

        /// <summary>
        /// The setter is the navigation step. It stores the new path first because
        /// enumerateCurrentDirectory reads _currentDirectoryPath.
        /// </summary>
        private string CurrentDirectoryPath
        {
            get { return _currentDirectoryPath; }
            set
            {
                string oldPath = _currentDirectoryPath;
                _currentDirectoryPath = value;
                
                //reload files
                if (enumerateCurrentDirectory())
                {
                    // A newly loaded folder always starts at the top of its list before listeners
                    // redraw.
                    _scrolloffsetFileList = 0;
                    if (OnUpdate != null)
                    {
                        OnUpdate();
                    }
                } 
                //restore old path
                else
                {
                    // When the folder could not be read, the previous path is selected again as a
                    // new FileItem. Its type is UnknownType, so this assignment does not start
                    // another directory change.
                    CurrentFileItemSelected = new FileItem(new System.IO.FileInfo(oldPath));
                }
            }
        }

        internal string LastInvoker
        {
            get { return _lastInvoker; }
            set { _lastInvoker = value; }
        }

        internal FileItem CurrentFileItemSelected
        {
            get
            {
                return _currentFileItemSelected;
            }
            set
            {
                _currentFileItemSelected = value;
                // The value must not be null, since its FileType is read right after storing it.
                // Choosing a folder item navigates into that folder; any other item is only
                // remembered as the selection.
                if (_currentFileItemSelected.FileType == FileType.Folder)
                {
                    CurrentDirectoryPath = _currentFileItemSelected.FilePath;
                }
            }
        }

        internal string CurrentPictureFromPictureViewer
        {
            get { return _currentPictureFromPictureViewer; }
            set { _currentPictureFromPictureViewer = value; }
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="rootpath">The start folder or empty for the "Pictures" folder.</param>
        internal FileChooserDocument(string rootpath = "")
        {
            // The lists are created before Reset because parseTypesFilter may clear _typesFilter
            // and enumerateCurrentDirectory fills _filesList.
            _filesList = new List<FileItem>();
            _typesFilter = new List<string>();
            Reset(rootpath);
        }

        ~FileChooserDocument()
        {
            // Deletes the temporary icon files through IconManager when the garbage collector
            // finalizes the document.
            IconManager.RemoveTempIconFiles();
        }

        /// <summary>
        /// Sets the root folder to the specified folder.
        /// </summary>
        /// <param name="rootpath">ContentButton's folder or null for the "Pictures" folder.</param>
        internal void Reset(string rootpath = "", string typesfilter = "")
        {
            // A picture returned for an earlier invocation is forgotten at every reset.
            _currentPictureFromPictureViewer = "";
            // No root path and no filter gives the Pictures folder with the default picture
            // filter. No root path with a filter uses that filter in Pictures. A root path with an
            // empty filter clears the filter, so all files are shown.
            if (string.IsNullOrEmpty(rootpath))
            {
                rootpath = DEFAULT_SPECIAL_FOLDER;

                if (string.IsNullOrEmpty(typesfilter))
                {
                    // set default file filter for pictures
                    typesfilter = _defaultFileFilter;
                }
            }

            // The filter is replaced before the folder is checked, so it stays in effect even if
            // the folder turns out not to exist.
            parseTypesFilter(typesfilter);

            if (Directory.Exists(rootpath))
            {
                FileInfo pictures = new FileInfo(rootpath);
                FileItem fileItem = new FileItem(pictures);
                // Marked as a folder by hand, since FileItem starts as UnknownType.
                fileItem.FileType = FileType.Folder;
                // Fields are set directly instead of through the property setters, so no OnUpdate
                // is raised here.
                _currentFileItemSelected = fileItem;
                _currentDirectoryPath = fileItem.FilePath;
                enumerateCurrentDirectory();
            }
            else
            {
                // When the folder does not exist, an error dialog names it, and the previous
                // folder, selection and list stay in place.
                ExceptionHandler.ShowErrorDialog(Properties.Resources.DirectoryDoesNotExistExceptionMessage + "\n" + rootpath);
            }
        }

        /// <summary>
        /// Sets the filter for the file list and checks it for conformity.
        /// </summary>
        /// <param name="types">The types on the filter. Empty list allows all.</param>
        private void parseTypesFilter(string types)
        {
            if (!string.IsNullOrEmpty(types))
            {
                string[] typeArray = types.Split(';');

                // checkCorrectFormat lowercases typeArray in place, so the list built from it
                // holds lowercase entries.
                if (checkCorrectFormat(typeArray))
                {
                    _typesFilter = new List<string>(typeArray);
                }
                else
                {
                    // On a bad format the filter is cleared, so the listing falls back to all
                    // files, and the rejected string is shown in an error dialog.
                    _typesFilter.Clear();
                    ExceptionHandler.ShowErrorDialog(Properties.Resources.WrongTypesFilterFormat + "\n" + types);
                }
            }
            else
            {
                _typesFilter.Clear();
            }
        }

        private bool checkCorrectFormat(string[] typeArray)
        {
            int arraySize = typeArray.Length;

            for (int line = 0; line < arraySize; line++)
            {
                // Each entry needs exactly one dot, at index 0. ".jpg" passes, "jpg" gives -1 and
                // ".tar.gz" gives 4. An empty entry from a trailing semicolon gives -1, so ".jpg;"
                // is rejected as a whole.
                if (typeArray[line].LastIndexOf('.') != 0)
                {
                    return false;
                }

                // This writes into the caller's array, which parseTypesFilter then copies into
                // _typesFilter. matchesTypesFilter relies on it to compare without regard to case.
                typeArray[line] = typeArray[line].ToLower();
            }

            return true;
        }

        /// <summary>
        /// Scrolls the file list up by one page.
        /// </summary>
        internal void ScrollUp(int uiListSize)
        {
            // Moves back one page and clamps at the top: offset 5 with a page of 8 gives -3, then
            // 0. OnUpdate is raised even when the offset did not change.
            _scrolloffsetFileList = _scrolloffsetFileList - uiListSize;

            if (_scrolloffsetFileList < 0)
            {
                _scrolloffsetFileList = 0;
            }

            if (OnUpdate != null)
            {
                OnUpdate();
            }
        }

        /// <summary>
        /// Scrolls the file list down by one page.
        /// </summary>
        internal void ScrollDown(int uiListSize)
        {
            // Advances only while the next page still starts inside the list. With 20 entries and
            // a page of 8, the offset goes 0, 8, 16 and then stays at 16, since 24 is not below
            // 20. No update is raised when nothing moves.
            if (_scrolloffsetFileList + uiListSize < _filesList.Count)
            {
                _scrolloffsetFileList = _scrolloffsetFileList + uiListSize;

                if (OnUpdate != null)
                {
                    OnUpdate();
                }
            }
        }

        internal int GetNumberOfFiles()
        {
            return _filesList.Count;
        }

        internal void SetCurrentFileItem(int listIndex)
        {
            // listIndex is the button's position in the visible list. Positions that fall outside
            // the list, such as empty trailing buttons, are ignored.
            if (listIndex + _scrolloffsetFileList >= _filesList.Count || listIndex + _scrolloffsetFileList < 0)
            {
                return;
            }
            // Selecting a folder entry navigates into it through the CurrentFileItemSelected
            // setter.
            CurrentFileItemSelected = _filesList[listIndex + _scrolloffsetFileList];
        }

        internal FileItem GetFileItemListEntry(int listIndex)
        {
            if (listIndex + _scrolloffsetFileList >= _filesList.Count || listIndex + _scrolloffsetFileList < 0)
            {
                // Null tells the button types that no entry belongs to this button, and they hide
                // it.
                return null;
            }
            return _filesList[listIndex + _scrolloffsetFileList];
        }


        internal string GetCurrentDirectoryPath()
        {
            return CurrentDirectoryPath;
        }

        internal void OnBackCommand()
        {
            try
            {
                // Directory.GetParent returns null at a drive root. The exception from reading
                // FullName then lands in the catch below, and nothing changes.
                FileInfo parentInfo = new FileInfo(Directory.GetParent(CurrentFileItemSelected.FilePath).FullName);
                
                // the parent of a file is its own folder, so go one level further up
                if (!CurrentFileItemSelected.IsFolder())
                {
                    // With the file C:\A\B\x.jpg selected, GetParent gives C:\A\B, the folder
                    // being shown, and DirectoryName gives C:\A, one level above it.
                    string parentDirPath = parentInfo.DirectoryName;
                    parentInfo = new FileInfo(parentDirPath);
                }
                
                FileItem parent = new FileItem(parentInfo);
                parent.FileType = FileType.Folder;
                // Reset before navigating, so the offset is zero even when the parent cannot be
                // read and the setter skips its own reset.
                this._scrolloffsetFileList = 0;
                // Assigning a Folder item makes the setter load the parent folder and raise
                // OnUpdate.
                CurrentFileItemSelected = parent;
            }
            catch
            {
                // we've got to the top level of the machine...
            }
        }

        /// <summary>
        /// Reads out files from the current directory.
        /// </summary>
        private bool enumerateCurrentDirectory()
        {
            // Builds _filesList as readable subfolders first, then the files that pass the
            // extension filter. It returns true on success and false after showing an error when
            // access to the current folder is denied; other exceptions are not caught here.
            IEnumerable<string> list;
            try
            {
                // subfolders
                list = Directory.EnumerateDirectories(_currentDirectoryPath);
                _filesList.Clear();
                foreach (string subDir in list)
                {
                    try
                    {
                        //try to open directory
                        Directory.EnumerateDirectories(subDir);            
                        FileItem folder = new FileItem(new FileInfo(subDir));
                        // Folders get FileType.Folder here, while files below keep UnknownType.
                        folder.FileType = FileType.Folder;
                        _filesList.Add(folder);
                    }
                    catch (Exception)
                    {
                        //unauthorized access or other, skip directory
                    }
                }
            
                // files
                list = Directory.EnumerateFiles(_currentDirectoryPath);
                foreach (string file in list)
                {
                    FileInfo fi = new FileInfo(file);
                    // Only files go through the extension filter; folders are always listed.
                    if (matchesTypesFilter(fi.Extension))
                    {
                        FileItem fileitem = new FileItem(fi);
                        _filesList.Add(fileitem);
                    }
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                ExceptionHandler.ShowErrorDialog(Properties.Resources.UnauthorizedAccessExceptionMessage);
            }
            return false;
        }
        
        private bool matchesTypesFilter(string extension)
        {
            if (_typesFilter.Count == 0)
            {
                return true;
            }
            
            // The lowercased extension is compared with the lowercase filter entries. A file
            // without an extension has an empty Extension and never matches a non-empty filter.
            string lowerExtension = extension.ToLower();
            return _typesFilter.Exists(s => s == lowerExtension);
        }

        private FileType getSupportedFileType(FileInfo file)
        {
            FileType fileType;
            // Lowercased to match the lowercase keys. For an unknown extension, TryGetValue leaves
            // fileType at its default, UnknownType.
            string extension = file.Extension.ToLower();
            _supportedFileExtensions.TryGetValue(extension, out fileType);

            return fileType;
        }

        /// <summary>
        /// Map all supported file extensions of communicator to the corresponding file type.
        /// </summary>
        private void initializeSupportedFileExtensionsMap()
        {
            // Keys are lowercase extensions with a leading dot, as getSupportedFileType looks them
            // up. Add throws on a duplicate key, so each extension may appear only once.
            _supportedFileExtensions = new Dictionary<string, FileType>();
            _supportedFileExtensions.Add(".cdd", FileType.PageSetDocument);
            _supportedFileExtensions.Add(".doc", FileType.WordDocument);
            _supportedFileExtensions.Add(".docx", FileType.WordDocument);
            _supportedFileExtensions.Add(".xls", FileType.ExcelDocument);
            _supportedFileExtensions.Add(".xlsx", FileType.ExcelDocument);
            _supportedFileExtensions.Add(".pst", FileType.OutlookDocument);
            _supportedFileExtensions.Add(".pstx", FileType.OutlookDocument);
            _supportedFileExtensions.Add(".txt", FileType.TextDocument);
            _supportedFileExtensions.Add(".pdf", FileType.PDFDocument);
            _supportedFileExtensions.Add(".bmp", FileType.PictureFile);
            _supportedFileExtensions.Add(".jpg", FileType.PictureFile);
            _supportedFileExtensions.Add(".png", FileType.PictureFile);
            _supportedFileExtensions.Add(".gif", FileType.PictureFile);
            _supportedFileExtensions.Add(".jpeg", FileType.PictureFile);
            _supportedFileExtensions.Add(".mp3", FileType.AudioFile);
            _supportedFileExtensions.Add(".wav", FileType.AudioFile);
            _supportedFileExtensions.Add(".ogg", FileType.AudioFile);
            _supportedFileExtensions.Add(".flac", FileType.AudioFile);
            _supportedFileExtensions.Add(".wma", FileType.AudioFile);
            _supportedFileExtensions.Add(".mov", FileType.VideoFile);
            _supportedFileExtensions.Add(".wmv", FileType.VideoFile);
            _supportedFileExtensions.Add(".mp4", FileType.VideoFile);
            _supportedFileExtensions.Add(".avi", FileType.VideoFile);
            _supportedFileExtensions.Add(".flv", FileType.VideoFile);
            _supportedFileExtensions.Add(".mpeg", FileType.VideoFile);
            _supportedFileExtensions.Add(".mpg", FileType.VideoFile);
        }
    }
}
