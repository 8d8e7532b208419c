using System;
using LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// Handles views of the play list.
    /// </summary>
    public class PlayListViewHandler
    {
        /// <summary>
        /// The play list to handle.
        /// </summary>
        private readonly PlayList _playList;

        /// <summary>
        /// Current play list scroll level.
        /// </summary>
        private int _playListScrollLevel;

        /// <summary>
        /// The music player.
        /// </summary>
        private readonly MusicPlayerDocument _musicPlayerDocument;

        /// <summary>
        /// Index of the last page, recalculated on each page step.
        /// </summary>
        private int _maxPlayListScroll;

        /// <summary>
        /// Creates a new player list view handler.
        /// </summary>
        /// <param name="mDoc">Music player document.</param>
        /// <param name="playList">Play list to handle.</param>
        public PlayListViewHandler(MusicPlayerDocument mDoc, ref PlayList playList)
        {
            _musicPlayerDocument = mDoc;
            _playList = playList;
            _playListScrollLevel = 0;
        }

        /// <summary>
        /// Gets or sets current play list scroll level.
        /// </summary>
        public int PlayListScrollLevel
        {
            get { return _playListScrollLevel; }
            set { _playListScrollLevel = value; }
        }

        /// <summary>
        /// Gets number of songs in play list.
        /// </summary>
        /// <returns></returns>
        public int GetPlayListCount()
        {
            return _playList.SongCount;
        }

        /// <summary>
        /// Moves to the next page in playlist.
        /// </summary>
        public void PlayListNext()
        {
            // maxCnt is the number of playlist buttons on the active page, taken from the highest
            // list index plus one.
            if (_playList != null && _musicPlayerDocument.DisplayDocument != null && _playList.SongCount > 0)
            {
                int maxCnt = _musicPlayerDocument.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerPlayListButtonType.ButtonTypeID) + 1;
                if (maxCnt > 0)
                {
                    
                    // Number of pages minus one; for example 10 songs on 5 buttons gives 10/5 = 2,
                    // less 1 for the exact fit, so 1 (pages 0 and 1).
                    _maxPlayListScroll = _playList.SongCount / maxCnt;
                    if (_playList.SongCount % maxCnt == 0)
                        _maxPlayListScroll--;

                    // Going past the last page wraps back to the first page.
                    if (_playListScrollLevel < _maxPlayListScroll)
                        _playListScrollLevel++;
                    else
                        _playListScrollLevel = 0;

                    UpDateButtons();   
                }
            }
        }

        private void UpDateButtons()
        {
            _musicPlayerDocument.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(MusicPlayerPlayListButtonType.ButtonTypeID);

            _musicPlayerDocument.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(MusicPlayerPlayListScollStatusButton.ButtonTypeID);
        }

        /// <summary>
        /// Moves to the previous page in play list.
        /// </summary>
        public void PlayListPrev()
        {
            if (_playList != null && _musicPlayerDocument.DisplayDocument != null && _playList.SongCount > 0)
            {
                int maxCnt = _musicPlayerDocument.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerPlayListButtonType.ButtonTypeID) + 1;
                if (maxCnt > 0)
                {
                    _maxPlayListScroll = _playList.SongCount / maxCnt;
                    if (_playList.SongCount % maxCnt == 0)
                        _maxPlayListScroll--;

                    // Going back from the first page wraps to the last page.
                    if (_playListScrollLevel > 0)
                        _playListScrollLevel--;
                    else
                        _playListScrollLevel = _maxPlayListScroll;
                    
                    UpDateButtons();
                }
            }
        }

        /// <summary>
        /// Updates this view.
        /// </summary>
        public void UpDate()
        {
            // DisplayDocument is checked for null here, as in PlayListNext and PlayListPrev.
            if (_playList != null && _musicPlayerDocument != null && _musicPlayerDocument.DisplayDocument != null && _musicPlayerDocument.DisplayDocument.Display.ActivePage.GetButtonCountByType(MusicPlayerPlayListButtonType.ButtonTypeID) > 0)
            {
                int maxCnt = _musicPlayerDocument.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerPlayListButtonType.ButtonTypeID) + 1;
                // Shows the page that holds the current song; for example index 7 with 5 buttons
                // gives page 1. An index of -1 gives page 0.
                _playListScrollLevel = _playList.Index / maxCnt;
                UpDateButtons();
            }
        }

        /// <summary>
        /// Gets song title at given index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns>Song title.</returns>
        public string GetSongTitleAtIndex(int index)
        {
            // Loads the playlist on first use so the buttons have titles to show.
            if (!_musicPlayerDocument.PlayListLoaded)
            {
                _musicPlayerDocument.LoadPlayListFromFile();
            }

            if (!_playList.IsEmpty() && index < _playList.SongCount)
            {
                return _playList.SongAtIndex(index).Title;
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets index of current song.
        /// </summary>
        /// <returns>Index.</returns>
        public int GetCurrentSongIndex()
        {
            if (_playList != null)
                return _playList.Index;

            return -1;
        }
    }
}
