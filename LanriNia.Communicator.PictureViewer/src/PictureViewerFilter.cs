/*
 * Base for the picture viewer's filters, linking a filter's output list to the picture library's
 * selection and to the library's Viewer. Selection goes through the library's Select and
 * DeselectAll. SetViewer copies the output's pictures, without groups, into the viewer and places
 * it on the first selected one, and UpdateSelectedInViewer refills the viewer when another filter
 * filled it last. The library is set once, and its content changes go to
 * ReorganizeItemsAfterItemsChange, which decides whether the filter's change event fires. Indexes
 * come in two kinds: positions in the full output, groups included, and positions among pictures
 * only, which is what the viewer uses.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PictureViewer
{
    public abstract class PictureViewerFilter : Filter
    {

        protected Library _pictureLibrary;
        protected PictureViewerDocument _document;
        /// <summary>
        /// Cleared on each library content change and set again by ShouldApply.
        /// </summary>
        protected bool _lastLibChangeHandled = false;
        /// <summary>
        /// Static, so one value is shared by every filter instance; it holds the ID of the filter
        /// applied last.
        /// </summary>
        protected static string _lastApplied = "";

        protected abstract bool ReorganizeItemsAfterItemsChange(OnLibraryContentChangedEventArgs args);
        
        /// <summary>
        /// Virtual so a subclass can act on the document; AlbumFilter keeps only the first value.
        /// </summary>
        public virtual PictureViewerDocument Document
        {
            set
            {
                _document = value;
            }
        }

        public Library PictureLibrary
        {
            get
            {
                return _pictureLibrary;
            }
            set
            {
                // Only the first assignment is kept, so the content-change handler is subscribed
                // once.
                if (_pictureLibrary == null)
                {
                    _pictureLibrary = value;
                    _pictureLibrary.OnLibraryContentChanged += 
                        new OnLibraryContentChangedEventHandler(_pictureLibrary_OnLibraryContentChanged);
                }
            }
        }

        public void ClearOutput()
        {
            _outputItems = new ItemsCollection(this, new List<Item>());
        }

        public void SelectOnlyPictures()
        {
            // The output can be the library's own list, which the builder thread fills under its
            // lock.
            lock (_outputItems.Items)
            {
                // Multi mode skips DeselectAll, so each unselected picture is added while the
                // existing selection stays.
                foreach (Item item in _outputItems)
                {
                    if (!item.IsGroup && !item.IsSelected)
                    {
                        SelectPicture(item, SelectionType.Multi);
                    }
                }
            }
            // The viewer is refilled after the selection changes, so its position follows the
            // first selected picture.
            SetViewer();
            FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(false));
        }

        public void DeselectPictures()
        {
            lock (_outputItems.Items)
            {
                foreach (Item item in _outputItems)
                {
                    if (!item.IsGroup && item.IsSelected)
                    {
                        SelectPicture(item, SelectionType.Multi);
                    }
                }
            }
            SetViewer();
            FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(false));
        }

        public void SelectPicture(ViewerMoveOptions move)
        {
            // Nothing happens while the library is not ready or the output is empty, and the
            // change event fires only when a picture was found.
            if (_pictureLibrary.Ready && _outputItems.Items.Count > 0)
            {
                Picture selectedPicture = null;
                switch (move)
                {
                    case ViewerMoveOptions.toTop:
                        selectedPicture = GetFirstPicture();
                        if (selectedPicture != null)
                        {
                            // PerformSelect lets the subclass handle the choice before the viewer
                            // is moved to that picture.
                            PerformSelect(selectedPicture, SelectionType.Single);
                            UpdateSelectedInViewer(selectedPicture);

                        }
                        break;
                    case ViewerMoveOptions.toBottom:
                        selectedPicture = GetLastPicture();
                        if (selectedPicture != null)
                        {
                            PerformSelect(selectedPicture, SelectionType.Single);
                            UpdateSelectedInViewer(selectedPicture);
                        }
                        break;
                    case ViewerMoveOptions.next:
                        selectedPicture = GetAfterMostSelected();
                        if (selectedPicture != null)
                        {
                            PerformSelect(selectedPicture, SelectionType.Single);
                            UpdateSelectedInViewer(selectedPicture);
                        }
                        break;
                    case ViewerMoveOptions.previous:
                        selectedPicture = GetBeforeMostSelected();
                        if (selectedPicture != null)
                        {
                            PerformSelect(selectedPicture, SelectionType.Single);
                            UpdateSelectedInViewer(selectedPicture);
                        }
                        break;
                }
                if (selectedPicture != null)
                {
                    FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(false));
                }
            }
        }

        public virtual void ResetPosition(bool oneUp)
        {
        }
        
        protected void SelectPicture(Item toSelect, SelectionType type)
        {
            if (toSelect != null)
            {
                // Single replaces the library's selection and Multi adds to it; a null item is
                // ignored.
                if (type == SelectionType.Single)
                {
                    _pictureLibrary.DeselectAll();
                }
                _pictureLibrary.Select(toSelect);
            }
        }

        protected void CheckLibrary()
        {
            if (!_pictureLibrary.Loaded && _pictureLibrary.Ready)
            {
                _pictureLibrary.Load(false);
            }
        }

        private void _pictureLibrary_OnLibraryContentChanged(object sender, OnLibraryContentChangedEventArgs args)
        {
            _lastLibChangeHandled = false;
            // Only a subclass that reports a changed output raises the filter's event, whose flag
            // is true when the change reason is building.
            if (ReorganizeItemsAfterItemsChange(args))
            {
                // Filter output items changed. 
                FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(args.Reason == ChangeReason.building));
            }
        }

        public void SetViewer()
        {
            if (!_pictureLibrary.Ready)
            {
                return;
            }
            _pictureLibrary.Viewer.Clear();
            // Recording the filter ID lets UpdateSelectedInViewer tell whether the viewer still
            // holds this filter's pictures.
            _pictureLibrary.Viewer.LastParrentID = ID;
            // pCount counts only pictures, so it matches the viewer position: output [.., A, B, C]
            // with B selected fills the viewer with A, B, C and calls SetSpecific(1).
            int pCount = 0;
            bool gotFirst = false;
            foreach (Item item in _outputItems)
            {
                if (!item.IsGroup)
                {
                    _pictureLibrary.Viewer.Add((Picture)item);
                    if (!gotFirst && item.IsSelected)
                    {
                        _pictureLibrary.Viewer.SetSpecific(pCount);
                        gotFirst = true;
                    }
                    pCount++;
                }
            }
            _pictureLibrary.Viewer.FireOnPlayNext(true);
        }

        protected bool ShouldApply()
        {
            // Marks this filter as applied and the last library change as handled, then empties
            // the output; the result is always true.
            _lastApplied = ID;
            _lastLibChangeHandled = true;
            _outputItems = new ItemsCollection(this, new List<Item>());
            return true;
        }

        /// <summary>
        /// Sets the viewer to the selected item's place among the pictures, as SetViewer filled it;
        /// a search by comparer would count groups and could land on another picture of the same
        /// order. An item that is not found gives -1.
        /// </summary>
        protected void UpdateSelectedInViewer(Item selected, IComparer<Item> comparer)
        {
            if (_pictureLibrary.Viewer.LastParrentID != ID)
            {
                SetViewer();
            }
            int index = GetWithoutGroupsNum(selected);
            _pictureLibrary.Viewer.SetSpecific(index);
        }

        protected void UpdateSelectedInViewer(Item selected)
        {
            // The viewer is refilled only when another filter filled it last; the item's place
            // among the pictures, or -1 if it is not in the output, is then passed to SetSpecific.
            if (_pictureLibrary.Viewer.LastParrentID != ID)
            {
                SetViewer();
            }
            _pictureLibrary.Viewer.SetSpecific(GetWithoutGroupsNum(selected));
        }

        protected void DeselectAllInLibrary()
        {
            _pictureLibrary.DeselectAll();
        }

        private int GetWithoutGroupsNum(Item Selected)
        {
            // Counts only pictures and matches by ID; for example, item B in [.., A, B] gives 1,
            // and a null item or one not in the output gives -1.
            if (Selected != null)
            {
                int i = 0;
                lock (_outputItems.Items)
                {
                    foreach (Item item in _outputItems)
                    {
                        if (!item.IsGroup)
                        {
                            if (item.ID == Selected.ID)
                            {
                                return i;
                            }
                            i++;
                        }
                    }
                }
            }
            return -1;
        }


        private Picture GetFirstPicture()
        {
            if (_pictureLibrary.Ready && _outputItems.Items.Count > 0)
            {
                foreach (Item item in _outputItems)
                {
                    if (!item.IsGroup)
                    {
                        return (Picture)item;
                    }
                }
            }
            return null;
        }

        private Picture GetLastPicture()
        {
            if (_pictureLibrary.Ready && _outputItems.Items.Count > 0)
            {
                for (int i = _outputItems.Items.Count - 1; i >= 0; i--)
                {
                    Item item = _outputItems.Items[i];
                    if (!item.IsGroup)
                    {
                        return (Picture)item;
                    }
                }
            }
            return null;
        }

        private Picture GetAfterMostSelected()
        {
            if (_pictureLibrary.Ready && _outputItems.Items.Count > 0)
            {
                // pos indexes the full output, groups included, so pos + 1 is the next item. In
                // [.., A, B, C] with B most selected, pos is 2 and C is returned; with C, index 4
                // is past the end, so it wraps to A. With no selection, the first picture is
                // returned.
                int pos = GetMostSelectedIndex();
                if (pos == -1)
                {
                    return GetFirstPicture();
                }
                else
                {
                    if (pos + 1 < _outputItems.Items.Count)
                    {
                        return (Picture)_outputItems.Items[pos + 1];
                    }
                    else
                    {
                        return GetFirstPicture();
                    }
                }
            }
            return null;
        }

        private Picture GetBeforeMostSelected()
        {
            if (_pictureLibrary.Ready && _outputItems.Items.Count > 0)
            {
                int pos = GetMostSelectedIndex();
                if (pos == -1)
                {
                    return GetFirstPicture();
                }
                else
                {
                    // Going back stops at a group: with A most selected in [.., A, B, C], item 0
                    // is the ".." group, so it wraps to the last picture, C.
                    if (pos - 1 >= 0 && !_outputItems.Items[pos - 1].IsGroup)
                    {
                        return (Picture)_outputItems.Items[pos - 1];
                    }
                    else
                    {
                        return GetLastPicture();
                    }
                }
            }
            return null;
        }

        private int GetMostSelectedIndex()
        {
            // Gives the position in the full output, groups included, of the library's most
            // selected picture, or -1 when nothing is selected or that picture is not in the
            // output.
            Item pSel = _pictureLibrary.GetMostSelected();
            if (pSel != null)
            {
                int i = 0;
                foreach (Item item in _outputItems)
                {
                    if (!item.IsGroup && item.ID == pSel.ID)
                    {
                        return i;
                    }
                    i++;
                }
            }
            return -1;
        }

        internal int GetGroupsCount()
        {
            // Counts only the groups before the first picture: [.., A, B] gives 1, and a list made
            // only of groups gives its full length. A library that is not ready or an empty output
            // gives 0.
            int i = 0;
            if (_pictureLibrary.Ready && _outputItems.Items.Count > 0)
            {
                foreach (Item item in _outputItems)
                {
                    if (!item.IsGroup)
                    {
                        return i;
                    }
                    i++;
                }
                return i;
            }
            return 0;
        }

        internal int GetPicturesCount()
        {
            if (_pictureLibrary.Ready && _outputItems.Items.Count > 0)
            {
                // The picture count is the total minus the leading groups, so [.., A, B] gives 3 −
                // 1 = 2.
                return _outputItems.Items.Count - GetGroupsCount();
            }
            return 0;
        }
    }
}
