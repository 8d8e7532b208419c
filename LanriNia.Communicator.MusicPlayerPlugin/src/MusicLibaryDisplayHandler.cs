/*
 * Tracks which library list (songs, albums or artists) the display is showing, which page of it is
 * scrolled into view and which row is selected, and turns picks from that list into playlist
 * changes on the shared music library. Commands and button types read ScrollLevel, SelectedItem,
 * GetListCount and GetItemAtIndex to label list buttons and map a pressed button to a library
 * index. Prev/Next and the Show* methods change that state and then ask the host's button type
 * handler to redraw the affected button types. The page size is never stored; it is read from the
 * active display page on each call.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public class MusicLibaryDisplayHandler
    {
        /// <summary>
        /// Playlist that selections are written into; it is passed by ref to the library, so the
        /// library is able to assign a different playlist object to this field.
        /// </summary>
        PlayList _playList;
        /// <summary>
        /// Chooses the branch in the count, lookup and select methods; a value other than the three
        /// handled ones yields a count of 0 and empty item text.
        /// </summary>
        DisplayState _displayState = DisplayState.Song;
        MusicLibary _musicLibary;
        /// <summary>
        /// Zero-based page number of the list being shown; multiplied by the buttons per page to
        /// get the first visible library index.
        /// </summary>
        int _scrollLevel;
        /// <summary>
        /// Index of the highlighted row in the whole list, not in the page; -1 means nothing is
        /// selected, and the Show* methods reset it to -1.
        /// </summary>
        int _selectedItem = -1;
        MusicPlayerDocument _document;
        /// <summary>
        /// Zero-based number of the last page, recomputed from the item count and page size on
        /// every Prev/Next so it follows library reloads and page changes.
        /// </summary>
        int _maxPlayListScroll = 0;

        /// <summary>
        /// Stores the library, playlist and document so that later calls and button updates use
        /// them; the view starts on songs at page 0 with no selection.
        /// </summary>
        public MusicLibaryDisplayHandler(MusicPlayerDocument m, ref MusicLibary MusicLibary, ref PlayList playList)
        {
            _playList = playList;
            _displayState = DisplayState.Song;
            _musicLibary = MusicLibary;
            _scrollLevel = 0;
            _document = m;
        }

        public int ScrollLevel
        {
            get { return _scrollLevel; }
            set { _scrollLevel = value; }
        }

        public int SelectedItem
        {
            get { return _selectedItem; }
            set { _selectedItem = value; }
        }

        public DisplayState State
        {
            get { return _displayState; }
            set { _displayState = value; }
        }

        /// <summary>
        /// Number of entries in the list for the current state, used by the scroll status button to
        /// show the total and cap the last shown number.
        /// </summary>
        public int GetListCount()
        {

            if (_displayState == DisplayState.Album)
            {
                return _musicLibary.GetAlbumCount();
            }
            else if (_displayState == DisplayState.Artist)
            {
                return _musicLibary.GetArtistListCount();
            }
            else if (_displayState == DisplayState.Song)
            {
                return _musicLibary.SongCount();
            }

            return 0;

        }

        /// <summary>
        /// Looks up the album by its position in the library's album list and builds the playlist
        /// from that album's name, passing false for the add flag.
        /// </summary>
        public void PlayAlbum(int index)
        {
            List<Album> Albums = _musicLibary.GetAlbumList();

            if (index < Albums.Count && Albums.Count > 0)
            {
                Album al = Albums[index];
                _musicLibary.GetPlayListWithOneAlbum(al.Name, ref _playList, false);
            }
        }

        /// <summary>
        /// Dispatches a displayed name to the library call for the current state, so the same text
        /// means an album, an artist or a song depending on which list is shown.
        /// </summary>
        public void SelectByName(string name, bool add)
        {

            if (_displayState == DisplayState.Album)
                _musicLibary.GetPlayListWithOneAlbum(name, ref _playList, add);
            else if (_displayState == DisplayState.Artist)
                _musicLibary.GetPlayListWithOnArtist(name, ref _playList, add);
            else if (_displayState == DisplayState.Song)
                _musicLibary.GetPlayListWithOneSong(name, ref _playList, add);

        }

        /// <summary>
        /// Resolves a list index to a name for the current state and hands it to the matching
        /// library call; negative indexes, including the -1 of no selection, do nothing.
        /// </summary>
        public void SelectByIndex(int i, bool add)
        {
            if (i >= 0)
            {
                if (_displayState == DisplayState.Album)
                {
                    List<Album> Albums = _musicLibary.GetAlbumList();
                    _musicLibary.GetPlayListWithOneAlbum(Albums[i].Name, ref _playList, add);
                }
                else if (_displayState == DisplayState.Artist)
                {
                    List<Artist> Artists = _musicLibary.GetArtistList();
                    _musicLibary.GetPlayListWithOnArtist(Artists[i].Name, ref _playList, add);
                }
                else if (_displayState == DisplayState.Song)
                {
                    string song = _musicLibary.GetFriendlySongNameAtIndex(i);
                    _musicLibary.GetPlayListWithOneSong(song, ref _playList, add);
                }
            }
        }

        /// <summary>
        /// Same count as GetListCount, used by the paging methods.
        /// </summary>
        int GetItemCount()
        {

            if (_displayState == DisplayState.Album)
            {
                return _musicLibary.GetAlbumCount();
            }
            else if (_displayState == DisplayState.Artist)
            {
                return _musicLibary.GetArtistListCount();
            }
            else if (_displayState == DisplayState.Song)
            {
                return _musicLibary.SongCount();
            }

            return 0;
        }

        /// <summary>
        /// Steps back one page and wraps to the last page from page 0, then redraws the list and
        /// scroll status buttons; nothing happens with no document, an empty list or a page without
        /// list buttons.
        /// </summary>
        public void DisplayListPrev()
        {
            int count = GetItemCount();

            if (_document.DisplayDocument != null && count > 0)
            {
                // List indexes start at 0, so the highest index plus one is the number of list
                // buttons on the active page. If the page has none, buttons is 0 and the request
                // is ignored.
                int buttons = _document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID) + 1;
                if (buttons <= 0)
                    return;

                // The division gives the page index of the last item, except when the count fills
                // whole pages. For example, 10 items on 4 buttons give pages 0 to 2 (last page 2),
                // while 8 items give 2 and the exact-fit correction lowers it to 1.
                _maxPlayListScroll = count / buttons;

                if (GetItemCount() % buttons == 0)
                    _maxPlayListScroll--;

                //Check to see if we went to far back
                if (_scrollLevel > 0)
                    _scrollLevel--;
                else
                    _scrollLevel = _maxPlayListScroll;

                
                // The list buttons read ScrollLevel when they redraw, so they must be updated
                // after the scroll level has changed.
                UpDateButtons();
            }

        }

        /// <summary>
        /// Redraws the list buttons and the scroll status button after a scroll; the status button
        /// is not updated, because the list type has not changed.
        /// </summary>
        void UpDateButtons()
        {
            VSCommunicatorLib.ButtonTypeHandler buttonTypeHandler = _document.DisplayDocument.Application.Tools.ButtonTypeHandler;

            buttonTypeHandler.UpdateButtonsByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(MusicLibraryListScollStatusButton.ButtonTypeID);
        }

        /// <summary>
        /// Advances one page and wraps from the last page back to page 0, using the same last-page
        /// computation as DisplayListPrev.
        /// </summary>
        public void DisplayListNext()
        {
            int count = GetItemCount();

            if (_document.DisplayDocument != null && count > 0)
            {
                int buttons = _document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID) + 1;
                if (buttons <= 0)
                    return;

                _maxPlayListScroll = count / buttons;

                if (GetItemCount() % buttons == 0)
                    _maxPlayListScroll--;

                // With 10 items and 4 buttons, repeated calls move through pages 0, 1, 2 and then
                // back to 0.
                if (_scrollLevel < _maxPlayListScroll)
                    _scrollLevel++;
                else
                {
                    _scrollLevel = 0;
                }
                UpDateButtons();
            }
        }

        public string GetRealSongNameAtIndex(int index)
        {
            return _musicLibary.GetRealSongNameAtIndex(index);
        }

        /// <summary>
        /// Text for a list button: the album or artist name if the index is within that list, and
        /// the library's friendly song name in song mode.
        /// </summary>
        public string GetItemAtIndex(int index)
        {
            if (_displayState == DisplayState.Album)
            {
                List<Album> Albums = _musicLibary.GetAlbumList();

                if (index < Albums.Count)
                {
                    return Albums[index].Name;
                }
            }
            else if (_displayState == DisplayState.Artist)
            {
                List<Artist> Artists = _musicLibary.GetArtistList();

                if (index < Artists.Count)
                {
                    return Artists[index].Name;
                }
            }
            else if (_displayState == DisplayState.Song)
            {
                return _musicLibary.GetFriendlySongNameAtIndex(index);
            }
            // Reached for an album or artist index past the end of the list, and for an unhandled
            // state, so list buttons beyond the data show empty text.
            return string.Empty;

        }

        /// <summary>
        /// Switches the list to artists, starting at the first page with no selection, so an old
        /// page or row from another list is not carried over.
        /// </summary>
        public void ShowArtist()
        {
            //clear the scroll buffer
            ScrollLevel = 0;
            SelectedItem = -1;
            State = DisplayState.Artist;

            UpDateButtonsStateChanged();
        }

        /// <summary>
        /// Redraws the status button as well as the list and scroll buttons, because a state change
        /// alters the list type, its length and its contents.
        /// </summary>
        void UpDateButtonsStateChanged()
        {

            VSCommunicatorLib.ButtonTypeHandler buttonTypeHandler = _document.DisplayDocument.Application.Tools.ButtonTypeHandler;

            buttonTypeHandler.UpdateButtonsByType(MusicLibraryStatusButton.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(MusicLibraryListScollStatusButton.ButtonTypeID);
        }


        public void ShowAlbums()
        {
            //clear the scroll buffer
            ScrollLevel = 0;
            SelectedItem = -1;
            State = DisplayState.Album;
            UpDateButtonsStateChanged();
        }

        public void ShowSongs()
        {
            //clear the scroll buffer
            ScrollLevel = 0;
            SelectedItem = -1;
            State = DisplayState.Song;
            UpDateButtonsStateChanged();
        }


    }
}
