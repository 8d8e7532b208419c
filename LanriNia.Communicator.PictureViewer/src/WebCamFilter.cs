/*
 * Filter that lists the pictures found directly in the document's webcam directory, newest first,
 * using the library's own entries where they exist. When its document is first set it subscribes
 * to the webcam-picture event. On each event it rescans the directory, creates pictures for files
 * the library lacks (only while the library is ready), adds those to the library, re-sorts,
 * updates the viewer and raises an items-changed event. Apply rescans too but keeps only files
 * already in the library, and it runs again after library changes other than additions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer
{
    public class WebCamFilter : PictureViewerFilter
    {
        public WebCamFilter()
            : base()
        {
            // Starts empty so Apply has a list to return before any scan has happened.
            _outputItems = new ItemsCollection(this, new List<Item>());
        }

        #region Properties

        public override string Name
        {
            get { return Resources.FilterWebCamName; }
        }

        public override string ID
        {
            get { return "{340A530F-DE95-4fc4-9F9A-E834B50190FC}"; }
        }

        public override PictureViewerDocument Document
        {
            set
            {
                // Only the first document is kept and subscribed to; later assignments are
                // ignored, so the handler is attached once.
                if (_document == null)
                {
                    _document = value;
                    _document.OnWebPictureTaken += _document_OnWebPictureTaken;
                }
            }
        }

        #endregion

        #region Methods

        private void _document_OnWebPictureTaken(object sender, EventArgs args)
        {
            // Each event rebuilds the output list from scratch.
            _outputItems = new ItemsCollection(this, new List<Item>());
            string path = _document.GetWebCamDir();

            List<FileInfo> infos = GetPictures(path);
            List<Item> newOnes = new List<Item>();
            foreach (FileInfo info in infos)
            {
                // An Item built from the full path serves only as the lookup key for QuickFind.
                Item model = new Item(info.FullName, false, "", null);
                Item inLibrary = _pictureLibrary.QuickFind(model);
                if (inLibrary == null)
                {
                    // Files unknown to the library are left out entirely while the library is not
                    // ready.
                    if (_pictureLibrary.Ready)
                    {
                        Picture picture = PictureViewerDocument.CreatePicture(info);
                        _outputItems.Items.Add(picture);
                        newOnes.Add(picture);
                    }
                }
                else
                {
                    _outputItems.Items.Add(inLibrary);
                }
            }

            if (newOnes.Count > 0)
            {
                List<Item> pictureToAdd = new List<Item>();
                // Each new picture is checked with QuickFind again just before the batch add,
                // keeping only those still absent.
                foreach (Item newOne in newOnes)
                {
                    if (_pictureLibrary.QuickFind(newOne) == null)
                    {
                        pictureToAdd.Add(newOne);
                    }
                }
                _pictureLibrary.Add(pictureToAdd, true);
            }

            // Newest first, by Created.
            _outputItems.Items.Sort(new LastTakenComparer());
            SetViewer();
            // Listeners are told only after the list is sorted and the viewer updated.
            FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(true));
        }

        public override ItemsCollection Apply(ItemsCollection inList)
        {
            // inList is never read; when the filter should not apply, the last built list is
            // returned unchanged.
            if (!ShouldApply())
            {
                return _outputItems;
            }

            string path = _document.GetWebCamDir();

            List<FileInfo> infos = GetPictures(path);

            _outputItems = new ItemsCollection(this, new List<Item>());

            foreach (FileInfo info in infos)
            {
                PictureViewerDocument.CreatePicture(info);
                Item model = new Item(info.FullName, false, "", null);
                // Only files QuickFind locates in the library reach the output; new files enter
                // the library through the webcam event handler.
                Item inLibrary = _pictureLibrary.QuickFind(model);
                if (inLibrary != null)
                {
                    _outputItems.Items.Add(inLibrary);
                }
            }

            _outputItems.Items.Sort(new LastTakenComparer());
            // Clears library selection and updates the viewer only after the rebuilt list is
            // sorted.
            DeselectAllInLibrary();
            SetViewer();
            return _outputItems;
        }

        protected override bool ReorganizeItemsAfterItemsChange(OnLibraryContentChangedEventArgs args)
        {
            // Reruns Apply for any reason other than itemsAdded while the library is ready, and
            // returns whether it did.
            if (args.Reason != ChangeReason.itemsAdded && _pictureLibrary.Ready)
            {
                Apply(null);
                return true;
            }
            return false;
        }

        public override bool PerformSelect(Item selected, SelectionType type)
        {
            // Selection is applied first, then the viewer is updated using the same newest-first
            // order as the list.
            SelectPicture(selected, type);
            UpdateSelectedInViewer(selected, new LastTakenComparer());
            return true;
        }

        private List<FileInfo> GetPictures(string path)
        {
            List<string> filter = PictureViewerDocument.GetPictureExtensions();
            List<FileInfo> toReturn = new List<FileInfo>();
            DirectoryInfo info = new DirectoryInfo(path);
            foreach (string pattern in filter)
            {
                // One search per extension pattern, top directory only; GetFiles throws
                // DirectoryNotFoundException if the path does not exist.
                FileInfo[] infos = info.GetFiles(pattern, SearchOption.TopDirectoryOnly);
                foreach (FileInfo foundInfo in infos)
                {
                    // Files whose names begin with a dot are skipped.
                    if (foundInfo.Name[0] != '.')
                    {
                        toReturn.Add(foundInfo);
                    }
                }

            }
            return toReturn;
        }

        #endregion
    }
}
