/*
 * Lets the user browse the file system from the configured watch directories and a webcam
 * directory, listing subdirectories as groups and picture files as items. Navigation state is the
 * current DirectoryInfo plus the _isOnTop flag, and every move rebuilds _outputItems through
 * Apply. Pictures already in the library are reused, while new ones are created and added to it.
 * The breadcrumb text in _details grows by ">name" per level and shrinks on the way up.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using System.IO;

namespace LanriNia.Communicator.PictureViewer
{
    public class DirectoryFilter : PictureViewerFilter
    {
        /// <summary>
        /// Directory shown below the top level; null at the top.
        /// </summary>
        private DirectoryInfo _currentDirInfo;

        /// <summary>
        /// Set just before this filter adds pictures to the library, so the next change
        /// notification is ignored once instead of causing another Apply.
        /// </summary>
        private bool _myCall = false;

        private bool _isOnTop = true;
        /// <summary>
        /// Webcam path from the last top-level build, which OneStepUp uses to treat that directory
        /// as a top entry.
        /// </summary>
        private string _lastWebCam = "";

        public DirectoryFilter()
        {
            _outputItems = new ItemsCollection(this, new List<Item>());
            _groupsAvailable = true;
        }

        public override string Name
        {
            get { return Resources.FilterDirectories; }
        }

        public override string ID
        {
            get { return "{FD703517-519D-4ef4-A306-B829130D701A}"; }
        }

        /// <summary>
        /// Always starts from a new collection. At the top it lists each watch directory that
        /// exists, labelling the common pictures folder with a localized name, then the webcam
        /// directory, creating it when missing. Below the top the back item comes first, then
        /// subdirectories, then pictures. Item IDs are full paths, which PerformSelect turns back
        /// into directories.
        /// </summary>
        public override ItemsCollection Apply(ItemsCollection inList)
        {
            _lastApplied = ID;

            _outputItems = new ItemsCollection(this, new List<Item>());
            GraphicalObject groupPicture = new GraphicalObject(_document.DefaultGroupPicture);
            if (_isOnTop || _currentDirInfo == null)
            {
                foreach (string f in LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs)
                {
                    DirectoryInfo d = new DirectoryInfo(f);
                    if (d.Exists)
                    {
                        if (f== PictureViewerDocument.GetCommonPicturesFolder())
                            _outputItems.Items.Add(new Item(f, true, Resources.AllUserPictures, groupPicture));
                        else
                            _outputItems.Items.Add(new Item(f, true, d.Name, groupPicture));
                    }
                }

                //webcam directory
                _lastWebCam = _document.GetWebCamDir();
                DirectoryInfo webcam = new DirectoryInfo(_lastWebCam);
                if (!webcam.Exists)
                    webcam.Create();
                _outputItems.Items.Add(new Item(_lastWebCam, true, webcam.Name, groupPicture));
            }
            else
            {
                _outputItems.Items.Add(new Item("..", true, "..", new GraphicalObject(_document.DefaultBackPicture)));

                DirectoryInfo[] children = _currentDirInfo.GetDirectories();
                foreach (DirectoryInfo child in children)
                {
                    _outputItems.Items.Add(new Item(child.FullName, true, child.Name, groupPicture));
                }
                List<FileInfo> pictures = GetPictures(_currentDirInfo.FullName);
                List<Item> items = new List<Item>();
                Item testItem;
                Item testItemFind;
                Picture p;
                foreach (FileInfo fileInfo in pictures)
                {
                    testItem= new Item(fileInfo.FullName,false,"",null);
                    // A probe item carrying only the path is used to find an existing library
                    // entry with the same ID.
                    testItemFind = _pictureLibrary.QuickFind(testItem);
                    if (testItemFind != null)
                    {
                        _outputItems.Items.Add(testItemFind);
                    }
                    else
                    {
                        p = PictureViewerDocument.CreatePicture(fileInfo);
                        
                        _outputItems.Items.Add(p);
                        // Pictures are collected for the library only while it is ready; otherwise
                        // they are shown but not added.
                        if (_pictureLibrary.Ready)
                            items.Add(p);
                    }
                }
                if (items.Count > 0)
                {
                    _myCall = true;
                    _pictureLibrary.Add(items, true);
                }
            }

            //DEMARK PICTURES
            DeselectAllInLibrary();

            //SET PICTURES
            SetViewer();

            if (_details == "")
                SetTopDetails();

            return _outputItems;
        }

        /// <summary>
        /// Skips the one notification caused by its own Add; otherwise it reapplies only when the
        /// library is ready and this filter was applied last.
        /// </summary>
        protected override bool ReorganizeItemsAfterItemsChange(OnLibraryContentChangedEventArgs args)
        {
            if (_myCall)
            {
                _myCall = false;
                return false;
            }
            if (_pictureLibrary.Ready && _lastApplied == ID)
            {
                Apply(null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Entering a directory appends its title to the breadcrumb before Apply lists it, and ".."
        /// climbs one level.
        /// </summary>
        public override bool PerformSelect(Item selected, SelectionType type)
        {
            if (selected.IsGroup)
            {
                if (selected.ID == "..")
                {
                    OneStepUp();
                }
                else
                {
                    _currentDirInfo = new DirectoryInfo(selected.ID);
                    
                    AddDirInDetails(selected.Title);
                    _isOnTop = false;
                    Apply(null);
                }
            }
            else
            {
                SelectPicture(selected, type);
                UpdateSelectedInViewer(selected);
            }
            return true;
        }

        /// <summary>
        /// At the top nothing happens. With oneUp the view climbs one level; otherwise it jumps
        /// back to the watch directories with empty breadcrumbs.
        /// </summary>
        public override void ResetPosition(bool oneUp)
        {
            if (!_isOnTop)
            {
                if (oneUp)
                {
                    OneStepUp();
                }
                else
                {
                    _isOnTop = true;
                    _currentDirInfo = null;
                    SetTopDetails();
                    Apply(null);
                }
                FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(false));
            }
        }

        /// <summary>
        /// The current directory counts as a top entry when it equals a watch directory or the
        /// remembered webcam path, and the view then returns to the top. Otherwise the last
        /// breadcrumb segment is removed and the parent directory is shown.
        /// </summary>
        private void OneStepUp()
        {
            bool isTop = false;
            foreach (string f in LanriNia.Communicator.PictureViewer.Properties.Settings.Default.WatchDirs)
            {
                if (_currentDirInfo.FullName == f || _lastWebCam == _currentDirInfo.FullName)
                {
                    isTop = true;
                    break;
                }
            }
            if (isTop)
            {
                _isOnTop = true;
                _currentDirInfo = null;
                SetTopDetails();
            }
            else
            {
                RemoveDirFromDetails(_currentDirInfo.Name);
                _currentDirInfo = _currentDirInfo.Parent;
            }
            Apply(null);
        }

        /// <summary>
        /// Each entry from GetPictureExtensions is used as a search pattern for GetFiles on this
        /// directory only, and the results are appended pattern by pattern in that order.
        /// </summary>
        private List<FileInfo> GetPictures(string path)
        {
            List<string> extensions = PictureViewerDocument.GetPictureExtensions();
            
            List<FileInfo> inFolder = new List<FileInfo>();

            DirectoryInfo dirInfo = new DirectoryInfo(path);

            
            FileInfo[] fileInfos;
            foreach (string extension in extensions)
            {
                fileInfos = dirInfo.GetFiles(extension, SearchOption.TopDirectoryOnly);
                foreach (FileInfo fileInfo in fileInfos)
                {
                    if (fileInfo.Name[0] != '.') //to sort out items as ._*.pdf
                        inFolder.Add(fileInfo);
                }
            }

            return inFolder;
        }

        private void SetTopDetails()
        {
            _details = "";
        }
        private void AddDirInDetails(string dirName)
        {
            _details += ">" + dirName;
        }

        /// <summary>
        /// Cuts from the last "&gt;name" onward, so "&gt;Photos&gt;2021" with name 2021 becomes
        /// "&gt;Photos"; a match at index 0 leaves the text unchanged.
        /// </summary>
        private void RemoveDirFromDetails(string dirName)
        {
            int startRemove = _details.LastIndexOf(">" + dirName);
            if (startRemove > 0)
            {
                _details = _details.Substring(0, startRemove);
            }
        }

    }
}
