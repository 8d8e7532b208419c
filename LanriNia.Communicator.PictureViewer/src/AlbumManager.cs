/*
 * Keeps the ordered list of picture albums for one picture library, tracks which album is current,
 * and stores the list in a text file in a directory the caller chooses. Load must run before Save
 * writes anything, and CloseUserSession resets that state. Every change to the list or to the
 * selection is reported through FireOnAlbumChanged. Positions coming from display buttons become
 * list indexes by adding the scroll level of one scroll manager, whose size is kept equal to the
 * album count. AlbumChangedEventArgs carries the kind of change to subscribers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer
{
    public class AlbumManager
    {
        #region attributes

        /// <summary>
        /// Name of the album file, joined to the directory given to Load and Save.
        /// </summary>
        private const string _fileName = "albums.dta";
        private List<PictureAlbum> _albums = new List<PictureAlbum>();
        /// <summary>
        /// Index of the current album in _albums; -1 means no album is selected.
        /// </summary>
        private int _currentAlbum = -1;
        private Library _library;
        /// <summary>
        /// Set while OnAlbumChanged handlers run; a FireOnAlbumChanged call made from inside a
        /// handler is dropped, not nested.
        /// </summary>
        private bool _lock;
        /// <summary>
        /// Scroll state for the album list, always addressed with the empty key "" as its only
        /// list.
        /// </summary>
        private MultiPargesetScrollManager _scrollManager;
        /// <summary>
        /// True once Load has read the file or found none; Save does nothing while this is false,
        /// so an unread file is not overwritten with an empty list.
        /// </summary>
        private bool _loaded = false;

        #endregion

        #region public methods

        public AlbumManager( Library lib )
        {
            _library = lib;
            _scrollManager = new MultiPargesetScrollManager();
        }

        /// <summary>
        /// number of albums
        /// </summary>
        public int Count
        {
            get { return _albums.Count; }
        }

        public Library PictureLibrary
        {
            get { return _library; }
        }

        /// <summary>
        /// current album
        /// </summary>
        public PictureAlbum CurrentAlbum
        {
            get
            {
                // Any index outside the list, including -1, yields null.
                if ( _currentAlbum >= 0 && _currentAlbum < _albums.Count )
                {
                    return _albums[_currentAlbum];
                }
                return null;
            }
        }

        /// <summary>
        /// Create new album and set is as current;
        /// </summary>
        /// <param name="name">album name</param>
        public void CreateNewAlbum( string name, DisplayDocument displayDocument )
        {
            // The new album is appended, so it is the last entry and becomes the current one.
            _albums.Add( new PictureAlbum( name, this ) );
            _currentAlbum = _albums.Count - 1;
            // The scroll manager is resized before scrolling to the end, so the new last album can
            // be reached.
            SetSizeInScrollManager();
            _scrollManager.SetScrolling( LanriNia.Communicator.PluginUtilities.Commands.ScrollType.scrollLast, 0, -1, "", displayDocument );
            FireOnAlbumChanged(AlbumChangeType.albumAdd );
        }

        /// <summary>
        /// occures when album manager change (album count, selected album... )
        /// </summary>
        public event AlbumChangedEventHandler OnAlbumChanged;

        /// <summary>
        /// Set current album in album list
        /// </summary>
        /// <param name="currentIndex">index in albumList</param>
        public void SetCurrentByIndex( int currentIndex, DisplayDocument displayDocument )
        {
            // currentIndex counts from the first visible button; adding the scroll level gives the
            // list index, e.g. button 1 with scroll level 3 selects album 4.
            currentIndex += _scrollManager.GetScrollLevel( "", displayDocument );
            // Out-of-range positions, such as an empty button past the end, leave the selection
            // unchanged and fire no event.
            if ( currentIndex >= 0 && currentIndex < _albums.Count )
            {
                _currentAlbum = currentIndex;
                FireOnAlbumChanged( AlbumChangeType.albumChange );
            }
        }

        /// <summary>
        /// For manual firing of OnAlbumChanged event
        /// </summary>
        public void FireOnAlbumChanged( AlbumChangeType changeType )
        {
            // Re-entry guard: if a handler causes another change, that second notification is
            // skipped.
            if (!_lock )
            {
                _lock = true;
                EventHelper.Fire( OnAlbumChanged, this, new AlbumChangedEventArgs( changeType ) );
                _lock = false;
            }

        }

        /// <summary>
        /// Load album from file
        /// </summary>
        /// <param name="dirPath">path to the directory with the file</param>
        public void Load( string dirPath )
        {
            // Nothing is read while the library is not ready, and _loaded stays false, so Save is
            // blocked too.
            if ( !_library.Ready ) return;
            string file = Path.Combine( dirPath, _fileName );
            // A missing file counts as an empty state: the manager is marked loaded with no albums
            // read, and no event is fired.
            if (!System.IO.File.Exists(file))
            {
                _loaded = true;
                return;
            }
            FileStream stream = null;
            StreamReader reader = null;
            try{
            stream = new FileStream( file, FileMode.Open, FileAccess.Read );
            reader = new StreamReader( stream );
            // File layout, as Save writes it: the album count on the first line, then for each
            // album its name, its picture count and one picture ID per line.
            int albumCount = int.Parse( reader.ReadLine() );
            // The list is cleared only after the count parses, so an unparsable first line leaves
            // the existing albums in place.
            _albums.Clear();
            for ( int i = 0; i < albumCount; i++ )
            {
                string name = reader.ReadLine();
                // A file that ends early stops the album loop, and the albums read so far are
                // kept.
                if ( name == null ) break;
                PictureAlbum album = new PictureAlbum( name, this );
                int pictureCount = int.Parse( reader.ReadLine() );
                for ( int j = 0; j < pictureCount; j++ )
                {
                    string picName = reader.ReadLine();
                    // Pictures are looked up in the library by the stored ID; any that are no
                    // longer found are dropped from the album.
                    Item picture = _library.QuickFind( new Item( picName, false, "", null ) );
                    if ( picture != null )
                    {
                        // Pictures are added with AddQuietly while the album is built; a single
                        // loaded event follows at the end.
                        album.AddQuietly( (Picture)picture );
                    }
                }
                _albums.Add( album );
            }
            }catch
            {
                if ( reader != null ) reader.Close();
                if ( stream != null ) stream.Close();
                // Any read or parse failure deletes the file; albums added before the failure stay
                // in the list.
                System.IO.File.Delete(file);
            }finally
            {
                if ( reader != null ) reader.Close();
                if ( stream != null ) stream.Close();
                // The manager counts as loaded even after a failed read, so the next Save rewrites
                // the file from the current list.
                _loaded = true;
            }
            // Fired after a full read and after a failed one, but not when the file was missing or
            // the library was not ready.
            FireOnAlbumChanged( AlbumChangeType.loaded );
        }

        /// <summary>
        /// Save album to file
        /// </summary>
        /// <param name="dirPath">path to the directory with the file</param>
        public void Save( string dirPath )
        {
            // Saving is skipped without a prior Load, or after CloseUserSession.
            if ( !_loaded ) return;
            if ( !Directory.Exists( dirPath ) )
            {
                Directory.CreateDirectory( dirPath );
            }
            string file = Path.Combine( dirPath, _fileName );
            // FileMode.Create truncates an existing file, so the file holds only the current list.
            FileStream stream = new FileStream( file, FileMode.Create, FileAccess.Write );
            StreamWriter writer = new StreamWriter( stream );
            writer.WriteLine( _albums.Count );
            for ( int i = 0; i < _albums.Count; i++ )
            {
                string name = _albums[i].Name;
                // Line breaks in a name become spaces, so each name fits on the single line that
                // Load reads back.
                name = name.Replace( '\n', ' ' ).Replace( '\r', ' ' );
                writer.WriteLine( name );
                writer.WriteLine( _albums[i].Count );
                for ( int j = 0; j < _albums[i].Count; j++ )
                {
                    writer.WriteLine( _albums[i].GetAt( j ).ID );
                }
            }
            writer.Close();
        }

        public string GetNewAlbumName()
        {
            // While the library is still being loaded, an empty name is returned.
            if (!CheckLibrary())
            {
                return "";
            }
            string name = "";
            int i = 1;
            // Tries the suffixes 1, 2, 3 and so on and stops at the first unused one; with the
            // NewAlbumName text followed by 1 and by 2 both taken, the result ends in 3. The loop
            // ends because the album list is finite.
            while ( true )
            {
                name = Properties.Resources.NewAlbumName + " " + i;
                if ( NameExists( name ) == -1 ) break;
                i++;
            }
            return name;
        }
        
        /// <summary>
        /// Returns the index of the first album whose name matches exactly (case-sensitive), or -1
        /// if none does.
        /// </summary>
        public int NameExists( string name )
        {
            int i = 0;
            foreach ( PictureAlbum pa in _albums )
            {
                if ( pa.Name == name ) return i;
                i++;
            }
            return -1;
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Absolute index lookup with no scroll offset; null when out of range.
        /// </summary>
        internal PictureAlbum GetAt( int p )
        {
            if ( p >= 0 && p < _albums.Count )
            {
                return _albums[p];
            }
            return null;
        }

        /// <summary>
        /// get element with offset
        /// </summary>
        /// <param name="p">offset</param>
        internal PictureAlbum GetAt(int p, DisplayDocument displayDocument)
        {
            // Returns null when CheckLibrary has just started a library load.
            if ( !CheckLibrary() )
            {
                return null;
            }
            // Same offset rule as SetCurrentByIndex: p counts from the first visible album.
            p += _scrollManager.GetScrollLevel( "", displayDocument );
            if ( p >= 0 && p < _albums.Count )
            {
                return _albums[p];
            }
            return null;
        }

        /// <summary>
        /// Removes the selected album and picks a neighbour: the album that slid into the same
        /// index, or the new last album when the removed one was last.
        /// </summary>
        internal void RemoveCurrent()
        {
            if ( _currentAlbum >= 0 && _currentAlbum < _albums.Count )
            {
                _albums.RemoveAt( _currentAlbum );
            }

            // E.g. with 3 albums and the current one at index 2, the count drops to 2, so the
            // index steps back to 1; removing index 0 keeps 0, which now holds the former second
            // album.
            if ( _albums.Count > 0 )
            {
                if ( _albums.Count == 1 )
                {
                    _currentAlbum = 0;
                }
                else if ( _currentAlbum >= _albums.Count )
                {
                    _currentAlbum--;
                }
            }
            else
            {
                // With no albums left, the selection is cleared.
                _currentAlbum = -1;
            }

            SetSizeInScrollManager();
            FireOnAlbumChanged( AlbumChangeType.albumRemove );
        }

        /// <summary>
        /// scroll album thumbnail
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="custom">custom number of shift (only for custom)</param>
        /// <param name="buttonCount">number of buttonds</param>
        public bool SetScrolling( LanriNia.Communicator.PluginUtilities.Commands.ScrollType type, int custom, int buttonCount, DisplayDocument displayDocument )
        {
            // The size is refreshed first, so the scroll manager works with the current album
            // count.
            SetSizeInScrollManager();
            return _scrollManager.SetScrolling( type, custom, buttonCount, "", displayDocument );
        }

        public void ResetScrolling()
        {
            _scrollManager.ResetAll();
        }

        /// <summary>
        /// update _scrollManager with number of albums
        /// </summary>
        private void SetSizeInScrollManager()
        {
            _scrollManager.SetSizeOfAll( "", _albums.Count );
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
        /// Moves the current album one place toward the start and keeps it selected, e.g. current 2
        /// swaps with 1 and the current index becomes 1; ignored for the first album.
        /// </summary>
        internal void MoveUp(DisplayDocument dispDoc)
        {
            if (_currentAlbum > 0 && CurrentAlbum != null && _albums.Count > 1)
            {
                PictureAlbum tmpAlbum = CurrentAlbum;
                _albums.RemoveAt(_currentAlbum);
                _currentAlbum--;
                _albums.Insert(_currentAlbum, tmpAlbum);
                // The scroll position is adjusted so the moved album stays visible.
                _scrollManager.AssertVisibility( "", _currentAlbum, false, dispDoc );
                FireOnAlbumChanged( AlbumChangeType.albumChange );
            }
        }

        /// <summary>
        /// Mirror of MoveUp toward the end; ignored for the last album.
        /// </summary>
        internal void Movedown(DisplayDocument dispDoc)
        {
            if (_currentAlbum < _albums.Count - 1 && CurrentAlbum != null && _albums.Count > 1)
            {
                PictureAlbum tmpAlbum = CurrentAlbum;
                _albums.RemoveAt(_currentAlbum);
                _currentAlbum++;
                _albums.Insert(_currentAlbum, tmpAlbum);
                _scrollManager.AssertVisibility( "", _currentAlbum, true, dispDoc );
                FireOnAlbumChanged( AlbumChangeType.albumChange );
            }
        }

        /// <summary>
        /// Removes the given pictures from every album in the list.
        /// </summary>
        internal void Remove( List<Picture> pic)
        {
            foreach (PictureAlbum pa in _albums)
            {
                pa.Remove(pic);
            }
        }

        /// <summary>
        /// After this, Save does nothing until Load runs again, and CurrentAlbum returns null
        /// because the list is empty.
        /// </summary>
        internal void CloseUserSession()
        {
            _loaded = false;
            _albums.Clear();
        }

        /// <summary>
        /// Returns false and starts a library load when the library is ready but not yet loaded;
        /// returns true in every other case, including when the library is not ready.
        /// </summary>
        private bool CheckLibrary()
        {
            if ( _library.Ready && ! _library.Loaded )
            {
                _library.Load( false );
                return false;
            }
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Event data for OnAlbumChanged that records which kind of change happened.
    /// </summary>
    public class AlbumChangedEventArgs : EventArgs
    {
        private AlbumChangeType _changeType;

        public AlbumChangeType ChangeType
        {
            get { return _changeType; }
        }

        public AlbumChangedEventArgs( AlbumChangeType changeType )
        {
            _changeType = changeType;
        }
    }
}
