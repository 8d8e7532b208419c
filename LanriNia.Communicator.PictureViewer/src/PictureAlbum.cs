/*
 * Keeps a named list of pictures in the user's order, with its own selection stored as picture
 * IDs; the last ID counts as the most selected. Selecting, moving, adding and removing change
 * these lists and then notify the owning AlbumManager with a change type. UI positions are
 * translated through a MultiPargesetScrollManager that uses the empty string as the scroll ID.
 * SetViewer copies the album into the picture library's viewer and points the viewer at the most
 * selected picture.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.Utilities.DotNet;
using VSCommunicatorLib;


namespace LanriNia.Communicator.PictureViewer
{
    public class PictureAlbum
    {
        /// <summary>
        /// The name of the user made picture album
        /// </summary>
        private string _name;
        private AlbumManager _manager;
        private MultiPargesetScrollManager _scrollManager;
        /// <summary>
        /// A list containing all the picture in the album.
        /// </summary>
        private List<Picture> _pictures = new List<Picture>();
        /// <summary>
        /// IDs of the selected pictures, in the order they were selected. GetMostSelected,
        /// GetMostSelectedIndex and the next and previous moves treat the last entry as the most
        /// selected.
        /// </summary>
        private List<string> _lastSelectedItems = new List<string>();
        /// <summary>
        /// Set through ChangeSelectionType. Multi makes Select(int, ...) toggle a picture instead
        /// of replacing the selection.
        /// </summary>
        private SelectionType _currentSelectionType = SelectionType.Single;

        public PictureAlbum(string name, AlbumManager manager)
        {
            _name = name;
            _manager = manager;
            _scrollManager = new MultiPargesetScrollManager();
        }

        /// <summary>
        /// Number of pictures in the picture album.
        /// </summary>
        public int Count
        {
            get { return _pictures.Count; }
        }

        /// <summary>
        /// Gets and sets the name of the picture album. 
        /// firing an event when the name is set.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; _manager.FireOnAlbumChanged(AlbumChangeType.albumChange); }
        }


        /// <summary>
        /// Selects the specific index
        /// </summary>
        /// <param name="index">The specific index to selecte</param>
        public void Select(int index, DisplayDocument displayDocument)
        {
            // The UI index is shifted by the current page's scroll level, so button 2 with a
            // scroll level of 8 selects picture 10. An index outside the list does nothing and
            // raises no event.
            index += _scrollManager.GetScrollLevel("", displayDocument);
            if (index >= 0 && index < _pictures.Count)
            {
                Picture toSelect = _pictures[index];
                // In Multi mode the picture's ID is toggled in or out of the selection; otherwise
                // it becomes the only selected ID.
                if (_currentSelectionType == SelectionType.Multi)
                {
                    if (toSelect != null)
                    {
                        if (IsPictureSelected(toSelect.ID))
                            _lastSelectedItems.Remove(_lastSelectedItems.Find(delegate(string i) { return i == toSelect.ID; }));
                        else
                            _lastSelectedItems.Add(toSelect.ID);
                    }
                }
                else
                {
                    _lastSelectedItems.Clear();
                    _lastSelectedItems.Add(toSelect.ID);
                }
                _manager.FireOnAlbumChanged(AlbumChangeType.pictureChange);
            }
        }


        /// <summary>
        /// Always moves as a single selection to the first, last, next or previous picture. Nothing
        /// happens unless the library is ready and the album is not empty, and the change event
        /// fires only when a target was found.
        /// </summary>
        public void Select(ViewerMoveOptions move)
        {
            if(_manager.PictureLibrary.Ready && _pictures.Count>0)
            {
             Picture toSelect=null;
             switch (move)
                {
                    case ViewerMoveOptions.toTop:
                        toSelect = GetFirstPicture(); 
                        if (toSelect != null)
                        {
                            PerformSelect(toSelect, SelectionType.Single);
                        }
                        break;
               
                    case ViewerMoveOptions.toBottom:
                        toSelect = GetLastPicture();
                        if (toSelect != null)
                        { 
                          PerformSelect(toSelect,SelectionType.Single);
                        }
                        break;
                    case ViewerMoveOptions.next:
                        toSelect = GetAfterMostSelected();
                        if (toSelect != null)
                        {
                            PerformSelect(toSelect, SelectionType.Single);
                        }
                        break;
                    case ViewerMoveOptions.previous:
                        toSelect = GetBeforeMostSelected();
                        if (toSelect != null)                        
                        {
                            PerformSelect(toSelect,SelectionType.Single);
                        }
                        break;
                }
                if (toSelect != null)
                {
                    _manager.FireOnAlbumChanged(AlbumChangeType.pictureChange);
                }
            }
        }

        /// <summary>
        ///  Gets the last picture in the album.
        /// </summary>
        /// <returns></returns>
        private Picture GetLastPicture()
        {
            if (_pictures.Count > 0)
                return _pictures[_pictures.Count - 1];
            return null;
        }

        /// <summary>
        /// Gets the picture before the most selected.
        /// </summary>
        /// <returns></returns>
        private Picture GetBeforeMostSelected()
        {
            // Wraps around: before the first picture comes the last one, so with 5 pictures and
            // the most selected at 0, the result is at 4. With nothing selected, the first picture
            // is returned.
            if (_pictures.Count > 0)
            {
                Picture toFind = GetMostSelected();
                if (toFind == null)
                    return GetFirstPicture();


                int index = FindPicturePosition(toFind.ID);
                if (index != -1 && index > 0)
                    return _pictures[index - 1];
                return _pictures[_pictures.Count-1];
            }
            return null;
        }

        /// <summary>
        /// Gets the picture after the most selected.
        /// </summary>
        /// <returns></returns>
        private Picture GetAfterMostSelected()
        {
            // Wraps the other way: with 5 pictures, after position 4 comes position 0. With
            // nothing selected, the first picture is returned.
            if (_pictures.Count > 0)
            {
                Picture toFind = GetMostSelected();
                if (toFind == null)
                    return GetFirstPicture();


                int index = FindPicturePosition(toFind.ID);
                if (index != -1 && index < _pictures.Count - 1)
                    return _pictures[index + 1];
                return _pictures[0];
            }
            return null;
        }
        /// <summary>
        /// Selects the specific picture.
        /// </summary>
        /// <param name="toUse">The picture to select.</param>
        /// <param name="selectionType">The type of selection.</param>
        private void PerformSelect(Picture toUse, SelectionType selectionType)
        {
            // Single replaces the whole selection; any other type toggles this one ID.
            if (selectionType==SelectionType.Single)
            {
                _lastSelectedItems.Clear();
                _lastSelectedItems.Add(toUse.ID);
            }
            else 
            {
                if (IsPictureSelected(toUse.ID))
                {
                    _lastSelectedItems.Remove(_lastSelectedItems.Find(delegate(string i) { return i == toUse.ID; }));
                }
                else
                {
                    _lastSelectedItems.Add(toUse.ID);
                }
            }
        }


           

        /// <summary>
        /// Gets the first item in the picture collection.
        /// </summary>
        private Picture GetFirstPicture()
        {
           
            if (_pictures.Count>0)
            {
                return _pictures[0];
            }
            return null;
        }

        /// <summary>
        /// Finds a picture by its ids.
        /// </summary>
        /// <param name="id">ID to find.</param>
        /// <returns>The specific Picture.</returns>
        public Picture FindById(string id)
        {
            return _pictures.Find(delegate(Picture a) { return a.ID == id; });
        }
        /// <summary>
        /// Tells if the picture is selected.
        /// </summary>
        /// <param name="id">The id to check.</param>
        /// <returns>True if the id is in the last to be selected vector.</returns>
        public bool IsPictureSelected(string id)
        {
            foreach (string i in _lastSelectedItems)
                if (i == id)
                    return true;
            return false;
        }
        /// <summary>
        /// Called when some pictures are added.
        /// </summary>
        /// <param name="pictures"></param>
        public void Add(List<Picture> pictures, DisplayDocument displayDocument)
        {
            //add to the pictures list id the picture is not already in.
            if (pictures.Count > 0)
            {
                // The selection is replaced only when the incoming list is non-empty, and IDs
                // already in the album are neither added again nor selected. So adding only
                // duplicates leaves nothing selected.
                _lastSelectedItems.Clear();
            }
            foreach (Picture p in pictures)
            {
                if (FindById(p.ID) == null)
                {
                    _pictures.Add(p);
                    _lastSelectedItems.Add(p.ID);
                }
            }
            SetSizeInScrollManager();

            // The scroll size is updated just before this, so the toClosest adjustment works
            // against the new picture count.
            _scrollManager.SetScrolling(ScrollType.toClosest, 0, -1, "", displayDocument);
            _manager.FireOnAlbumChanged(AlbumChangeType.pictureAdd);
        }

        /// <summary>
        /// Removes all selected items.
        /// </summary>
        public void RemoveSelected()
        {
            if (_lastSelectedItems.Count == 0)
                return;
            
            // Position of the most selected picture, taken before removal. The picture then at
            // that position becomes the only selection, or the last picture if the list is now
            // shorter. For example, 6 pictures with 2 and 5 selected and 5 as most selected leave
            // 4 pictures, and position 3 is selected. A value of -1 leaves nothing selected.
            int toSelect = GetMostSelectedIndex();

            //Remove all ids.
            foreach (string id in _lastSelectedItems)
            {
                Picture pic = FindById(id);
                if (pic != null)
                    _pictures.Remove(pic);
            }
            _lastSelectedItems.Clear();

            if (_pictures.Count > 0)
            {
                if (toSelect >= _pictures.Count)
                {
                    SelectOne(_pictures.Count - 1);
                }
                else
                {
                    SelectOne(toSelect);
                }
            }

            SetSizeInScrollManager();
            //Fire a remove event.
            _manager.FireOnAlbumChanged(AlbumChangeType.pictureRemove);
        }

        private void SelectOne(int index)
        {
            if(index>=0 && index<_pictures.Count)
            {
                Picture p = _pictures[index];
                _lastSelectedItems.Clear();
                _lastSelectedItems.Add(p.ID);
            }
        }

        /// <summary>
        /// Moves each selected picture up one place, working from the top down so a block of
        /// adjacent selections moves together. The topmost selected picture is kept in view
        /// afterwards.
        /// </summary>
        public void MoveUp(DisplayDocument dispDoc)
        {
            if (_lastSelectedItems.Count == 0)
                return;
           
            // Sorting reorders _lastSelectedItems itself, so after the move the bottom selected
            // picture becomes the most selected.
            _lastSelectedItems.Sort(CompareIdsByPosition);

            string toMakeVissibleID = _lastSelectedItems[0];

            foreach (string id in _lastSelectedItems)
            {
                if (CanMoveUp(id))
                {
                    int pos = FindPicturePosition(id);
                    if (pos > 0)
                    {
                        Picture tmpPicture = _pictures[pos];
                        _pictures.RemoveAt(pos);
                        pos--;
                        _pictures.Insert(pos, tmpPicture);
                    }
                }
            }

            int visibleIndex = FindPicturePosition(toMakeVissibleID);
            _scrollManager.AssertVisibility("", visibleIndex, false, dispDoc);
            _manager.FireOnAlbumChanged(AlbumChangeType.pictureChange);
        }



        /// <summary>
        /// Mirror of MoveUp: works from the bottom up, keeps the bottommost selected picture in
        /// view, and the sort leaves the topmost one as the most selected.
        /// </summary>
        public void MoveDown(DisplayDocument dispDoc)
        {
            if (_lastSelectedItems.Count == 0)
                return;
            //sorts the ids:
            _lastSelectedItems.Sort(InvertedCompareIdsByPosition);

            string toMakeVissibleID = _lastSelectedItems[0];

            foreach (string id in _lastSelectedItems)
            {
                if (CanMoveDown(id))
                {
                    int pos = FindPicturePosition(id);
                    if (pos < _pictures.Count - 1)
                    {
                        Picture tmpPicture = _pictures[pos];
                        _pictures.RemoveAt(pos);
                        pos++;
                        _pictures.Insert(pos, tmpPicture);
                    }
                }
            }

            int visibleIndex = FindPicturePosition(toMakeVissibleID);
            _scrollManager.AssertVisibility("", visibleIndex, true, dispDoc);
            _manager.FireOnAlbumChanged(AlbumChangeType.pictureChange);
        }

        /// <summary>
        /// Ascending album position for List.Sort. An ID that is not in the album gets position -1
        /// and sorts first.
        /// </summary>
        public int CompareIdsByPosition(string x, string y)
        {
            int p1 = FindPicturePosition(x);
            int p2 = FindPicturePosition(y);
            return p1.CompareTo(p2);
        }

        public int InvertedCompareIdsByPosition(string x, string y)
        {
            int p1 = FindPicturePosition(x);
            int p2 = FindPicturePosition(y);
            // Negating the ascending comparison gives descending position order.
            return -p1.CompareTo(p2);
        }

        private int FindPicturePosition(string picId)
        {
            for (int i = 0; i < _pictures.Count; i++)
            {
                if (picId == _pictures[i].ID)
                    return i;
            }
            return -1;
        }

        public Picture GetAt(int index)
        {
            if (index >= 0 && index < _pictures.Count)
                return _pictures[index];
            return null;
        }

        /// <summary>
        /// Unlike GetAt, the index is a UI position and is shifted by the scroll level first.
        /// </summary>
        public Picture GetAtUi(int index, DisplayDocument displayDocument)
        {
            index += _scrollManager.GetScrollLevel("", displayDocument);
            if (index >= 0 && index < _pictures.Count)
                return _pictures[index];
            return null;
        }

        /// <summary>
        /// Adds without checking for a duplicate ID, without touching the selection and without
        /// raising an event. Only the scroll size is updated.
        /// </summary>
        internal void AddQuietly(Picture picture)
        {
            _pictures.Add(picture);
            SetSizeInScrollManager();
        }
        /// <summary>
        /// The scroll size is refreshed first so that the current page's manager uses the present
        /// picture count.
        /// </summary>
        public bool SetScrolling(ScrollType type, int custom, int buttonCount, DisplayDocument displayDocument)
        {
            SetSizeInScrollManager();
            return _scrollManager.SetScrolling(type, custom, buttonCount, "", displayDocument);
        }
        public void ResetScrolling()
        {
            _scrollManager.ResetAll();
        }
        private void SetSizeInScrollManager()
        {
            _scrollManager.SetSizeOfAll("", _pictures.Count);
        }

        internal ScrollInfo GetScrollInfo(DisplayDocument displayDocument)
        {
            return _scrollManager.GetScrollInfo("", displayDocument);
        }

        internal void ResetAfterPageClose()
        {
            _scrollManager.ResetAfterPageChange();
        }

        /// <summary>
        /// Removes the matching pictures by ID. The selection list and the scroll size are left
        /// unchanged, and the remove event fires even when nothing matched.
        /// </summary>
        internal void Remove(List<Picture> pic)
        {
            foreach (Picture p in pic)
            {
                int index = FindPicturePosition(p.ID);
                if(index>=0)
                    _pictures.RemoveAt(index);
            }
            _manager.FireOnAlbumChanged(AlbumChangeType.pictureRemove);
        }

        /// <summary>
        /// True when any picture above this one is unselected, not only its neighbour. So with 1
        /// and 2 selected and 0 unselected, both can move; with 0 and 2 selected, 0 stays and 2
        /// moves to 1. An ID not found gives false.
        /// </summary>
        private bool CanMoveUp(string id)
        {
            int index = FindPicturePosition(id);
            for (int i = index; i > 0; i--)
            {
                if (!IsPictureSelected(_pictures[i-1].ID))
                    return true;
            }
            return false;
           
        }
        /// <summary>
        /// True when any picture below this one is unselected. An ID not found has index -1 and is
        /// checked from the top.
        /// </summary>
        private bool CanMoveDown(string id)
        {
              int index = FindPicturePosition(id);
              for (int i = index; i < _pictures.Count-1; i++)
              {
                  if (!IsPictureSelected(_pictures[i + 1].ID))
                      return true;
              }
              return false;
        }

        /// <summary>
        /// Adds the pictures to the viewer.
        /// </summary>
        internal void SetViewer()
        {
            // Does nothing until the library is ready. The viewer is cleared and refilled in album
            // order, pointed at the most selected position (-1 when nothing is selected), and then
            // FireOnPlayNext(false) is called on it.
            if(!_manager.PictureLibrary.Ready)
                return;
            
            _manager.PictureLibrary.Viewer.LastParrentID = ""; 
            _manager.PictureLibrary.Viewer.Clear();
            
            foreach (Picture picture in _pictures)
            {
                _manager.PictureLibrary.Viewer.Add(picture);
            }
            _manager.PictureLibrary.Viewer.SetSpecific(GetMostSelectedIndex());
            _manager.PictureLibrary.Viewer.FireOnPlayNext(false);
        }

        internal void SetDescription(string desc)
        {
            foreach (string s in _lastSelectedItems)
            {
                // Each selected ID is looked up in the picture library rather than in the album,
                // by wrapping it in an Item. The lookup must return a Picture or null, or the cast
                // throws.
                Picture p = (Picture)_manager.PictureLibrary.QuickFind(new Item(s, false, "",null));
                if(p!=null)
                    p.Description = desc;
            }
            _manager.FireOnAlbumChanged(AlbumChangeType.pictureChange);
        }

        internal void ChangeSelectionType(SelectionType selectionType)
        {
            _currentSelectionType = selectionType;
        }


        /// <summary>
        /// Null when nothing is selected or when the last selected ID is no longer in the album.
        /// </summary>
        public Picture GetMostSelected()
        {
            if (_lastSelectedItems.Count > 0)
            {
                string toSelect = _lastSelectedItems[_lastSelectedItems.Count - 1];
                return FindById(toSelect);
            }
            return null;
        }

        /// <summary>
        /// Same choice as GetMostSelected, returned as a position; -1 when nothing is selected or
        /// the ID is gone.
        /// </summary>
        public int GetMostSelectedIndex()
        {
            if (_lastSelectedItems.Count > 0)
            {
                string toSelect = _lastSelectedItems[_lastSelectedItems.Count - 1];
                return FindPicturePosition(toSelect);
            }
            return -1;
        }
    }
}
