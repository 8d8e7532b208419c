
/*
 * Shows the picture library's albums in two levels: the top level lists each album as a group
 * item, and entering an album lists its pictures behind a ".." back item. _currentAlbumIndex
 * records which level is shown, and _lastAlbumName lets the album-change handler find the entered
 * album again after albums are added, removed or changed. Apply, PerformSelect and ResetPosition
 * set the level, rebuild the output through BuildOutput, and then bring the details text and the
 * library's viewer into line.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer
{
    internal class AlbumFilter : PictureViewerFilter
    {
        /// <summary>
        /// Created the first time GroupPicture is read and reused after that, so the resource is
        /// written to a temporary file only once per filter.
        /// </summary>
        private TempFile _groupPicture;

        public string GroupPicture
        {
            get
            {
                if (_groupPicture == null)
                {
                    _groupPicture = new TempFile(Resources.photoalbum_128, "photoalbum.png");
                }
                return _groupPicture.Path;
            }
        }

        /// <summary>
        /// -1 means the album list is shown; any other value is the album manager index of the
        /// album whose pictures are shown.
        /// </summary>
        private int _currentAlbumIndex = -1;
        private string _lastAlbumName = "";
        
        public AlbumFilter()
        {
            _outputItems = new ItemsCollection(this, new List<Item>());
            _groupsAvailable = true;
        }

        public override PictureViewerDocument Document
        {
            set
            {
                // Only the first assignment is kept, so the album-change handler is subscribed
                // once and later values are ignored.
                if (_document == null)
                {
                    _document = value;
                    // Setup album manager related events.
                    _document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
                }
            }
        }

        private void AlbumManager_OnAlbumChanged(object sender, AlbumChangedEventArgs e)
        {
            switch (e.ChangeType)
            {
                case AlbumChangeType.pictureAdd:
                    DeselectAllInLibrary();
                    break;
                case AlbumChangeType.albumRemove:
                case AlbumChangeType.albumAdd:
                case AlbumChangeType.albumChange:
                    // Album positions can shift, so an entered album is looked up again by its
                    // last name; at the top level the index stays -1.
                    if (_currentAlbumIndex >= 0)
                    {
                        _currentAlbumIndex = _pictureLibrary.AlbumManager.NameExists(_lastAlbumName);
                    }
                    PictureAlbum album = _pictureLibrary.AlbumManager.GetAt(_currentAlbumIndex);
                    // If the lookup does not give an album with the same name, the entered album
                    // is gone or renamed, so the view drops back to the album list and the
                    // selection is cleared.
                    if (album == null || album.Name != _lastAlbumName)
                    {
                        _currentAlbumIndex = -1;
                        DeselectAllInLibrary();
                        _lastAlbumName = "";
                    }
                    break;
                case AlbumChangeType.pictureRemove:
                case AlbumChangeType.loaded:
                default:
                    break;
            }
            // Every change type, including the ones with no case of their own, rebuilds the output
            // and details and tells the document that its items changed.
            BuildOutput();
            SetDetails();
            _document.FireOnItemsChange(false);

        }

        public override string Name
        {
            get { return Resources.FilterAlbums; }
        }

        public override string ID
        {
            get { return "{BEFB6184-B6C0-4308-A9A8-7438CE31B80D}"; }
        }

        public override ItemsCollection Apply(ItemsCollection inList)
        {
            _lastApplied = this.ID;
            // The output is built before SetViewer copies its pictures into the viewer, and the
            // selection is cleared first so the viewer is not placed on a stale picture.
            BuildOutput();
            DeselectAllInLibrary();
            SetViewer();
            SetDetails();
            return _outputItems;
        }

        public override bool PerformSelect(Item selected, SelectionType type)
        {
            if (selected.IsGroup)
            {
                // A group ID is either ".." for the back item or an album index as text written by
                // BuildOutput; for example "2" parses to index 2, and Apply then lists that
                // album's pictures.
                if (selected.ID == "..")
                {
                    _currentAlbumIndex = -1;
                }
                else
                {
                    _currentAlbumIndex = Int32.Parse(selected.ID);
                }
                Apply(null);
            }
            else
            {
                SelectPicture(selected, type);
                UpdateSelectedInViewer(selected);
            }
            return true;
        }

        public override void ResetPosition(bool oneUp)
        {
            // Acts only inside an album, where it returns to the album list and raises the
            // filter's own change event; at the top level nothing happens.
            if (_currentAlbumIndex != -1)
            {
                _currentAlbumIndex = -1;
                Apply(null);
                FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(false));
            }
        }

        protected override bool ReorganizeItemsAfterItemsChange(OnLibraryContentChangedEventArgs args)
        {
            // Albums are not affected by library changes. We update our UI via the Album manager.
            return false;
        }

        private void SetDetails()
        {
            _details = "";
            PictureAlbum album = _pictureLibrary.AlbumManager.GetAt(_currentAlbumIndex);
            if (album != null)
            {
                // For example, an entered album named Trip gives ">Trip"; at the top level the
                // details stay empty.
                _details = ">" + album.Name;
            }
        }

        private void BuildOutput()
        {
            _outputItems = new ItemsCollection(this, new List<Item>());
            GraphicalObject pGroupPic = new GraphicalObject(GroupPicture);
            PictureAlbum album = _pictureLibrary.AlbumManager.GetAt(_currentAlbumIndex);

            if (album == null)
            {
                // Displaying the top-level album names (no album entered, or the entered album no longer exists).
                int count = _pictureLibrary.AlbumManager.Count;
                for (int i = 0; i < count; i++)
                {
                    PictureAlbum curAlbum = _pictureLibrary.AlbumManager.GetAt(i);
                    _outputItems.Items.Add(new Item(i.ToString(), true, curAlbum.Name, pGroupPic));
                }
            }
            else
            {
                // Displaying a specific album's pictures.
                _lastAlbumName = album.Name;
                _outputItems.Items.Add(new Item("..", true, "..", new GraphicalObject(_document.DefaultBackPicture)));
                int count = album.Count;
                for (int i = 0; i < count; i++)
                {
                    Picture picture = album.GetAt(i);
                    // Pictures are shown as the library's own items, and any picture that
                    // QuickFind does not return is left out, so the list can be shorter than
                    // album.Count.
                    Item findPic = _pictureLibrary.QuickFind(picture);
                    if (findPic != null)
                    {
                        _outputItems.Items.Add(findPic);
                    }
                }
            }

        }

    }
}
