/*
 * Drives the music player plugin. It owns one PlayList, which it passes by ref to the audio
 * player, the play list view handler and the library display handler. It turns control commands,
 * volume changes and library selections into calls on those objects. Song details and the play
 * position are cached in string fields, then pushed to the display by asking the ButtonTypeHandler
 * to refresh each affected button type. The DisplayDocument must be set and Init called before
 * most public methods, because they use _buttonTypeHandler, _musicLibary and
 * _musicLibaryDisplayHandler, which are fetched or created there. Close releases the player, timer
 * and library and drops both handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using AudioDjStudio;
using Microsoft.Win32;
using LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using WMPLib;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public class MusicPlayerDocument
    {
        #region Fields

        /// <summary>
        /// Created in the constructor as an AudioDjPlayer over _currentPlayList. Init subscribes to
        /// its Loaded event so that UpDateSongInfo runs when a song is loaded.
        /// </summary>
        private IAudioPlayerInterface _audioPlayer;
        /// <summary>
        /// Set from outside. Its setter also fetches the ButtonTypeHandler, and SettingsPath and
        /// every active-page button count read through it.
        /// </summary>
        private DisplayDocument _displayDocument;
        /// <summary>
        /// Created only in Init. LibraryUpDated runs whenever it raises LoadedDoc.
        /// </summary>
        private MusicLibary _musicLibary;
        private PlayListViewHandler _playListViewHandler;
        private MusicLibaryDisplayHandler _musicLibaryDisplayHandler;
        /// <summary>
        /// Cached values that display buttons read through the public properties. _songPosition is
        /// filled by UpDateTimerButton, LoadPlayListFromFile and ResetSongPositionButton; the
        /// others are filled by UpDateSongInfo, which sets them to empty strings when there is no
        /// current song.
        /// </summary>
        private string _songPosition;
        private string _songName;
        private string _songArtist;
        private string _songAlbum;
        private string _songLenght;
        /// <summary>
        /// Its tick event calls UpDateTimerButton. It is started along with playback and stopped on
        /// Stop, Pause and library reload.
        /// </summary>
        private AudioTimer _audioTimer;
        private bool _defaultLibraryContentRed;
        /// <summary>
        /// Index into the library's album list, used by the next/previous/current album methods; as
        /// an int field it starts at 0.
        /// </summary>
        private int _currentPlayingAlbumIndex;
        /// <summary>
        /// The single play list handed to the player and both handlers. Within this class it is
        /// emptied with Clear rather than reassigned, so any object holding this instance sees the
        /// emptied list.
        /// </summary>
        private PlayList _currentPlayList;
        /// <summary>
        /// Set to true once LoadPlayListFromFile has run and exposed through PlayListLoaded;
        /// nothing here sets it back.
        /// </summary>
        private bool _playListLoaded;
        private bool _playListColorIsInitialized;
        private bool _musicListColorIsInitialized;
        /// <summary>
        /// The colors are plain ints and, like the two IsInitialized flags, are only stored here;
        /// other classes set and read them through the properties below.
        /// </summary>
        private int _playListSelectedBorderColor;
        private int _musicLibrarySelectedBorderColor;
        private int _playListSelectedBGColor;
        private int _musicLibrarySelectedBGColor;
        /// <summary>
        /// Windows Media Player object used only by GetAlbumArtPath, to look up media library items
        /// by album title or album artist.
        /// </summary>
        private readonly WindowsMediaPlayer _player;
        /// <summary>
        /// Created lazily by GetNoCoverPath from the embedded no-cover image and reused on later
        /// calls.
        /// </summary>
        private LanriNia.Communicator.PluginUtilities.TempFile _noCoverPathTempFile;
        /// <summary>
        /// Taken from the DisplayDocument in its setter. It is null until a DisplayDocument is set,
        /// so methods that refresh buttons need the document set first.
        /// </summary>
        private ButtonTypeHandler _buttonTypeHandler;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds only the objects that do not need the display; the library and its display
        /// handler wait for Init. The play list is created first because the player and the view
        /// handler take it by ref.
        /// </summary>
        public MusicPlayerDocument()
        {
            _currentPlayList = new PlayList();
            _audioPlayer = new AudioDjPlayer(ref _currentPlayList);
            _playListViewHandler = new PlayListViewHandler(this, ref _currentPlayList);
            _player = new WindowsMediaPlayerClass();
            _audioTimer = new AudioTimer();
            // Each timer tick refreshes the song-time buttons.
            _audioTimer.tickEvent += new AudioTimer.AudioTimerTimerTick(UpDateTimerButton);
        }

        private int CurrentPlayingAlbumIndex
        {
            get { return _currentPlayingAlbumIndex; }
            set { _currentPlayingAlbumIndex = value; }
        }

        #endregion

        #region Color or Border Settings
        /// <summary>
        /// Holds -1 until it is set from outside.
        /// </summary>
        private int _selectedBorderThicness = -1;

        public int SelectedBorderThicness
        {
            get { return _selectedBorderThicness; }
            set { _selectedBorderThicness = value; }
        }

        public bool DefaultLibraryContentRed
        {
            get { return _defaultLibraryContentRed; }
            set { _defaultLibraryContentRed = value; }
        }

        public int MusicLibrarySelectedBGColor
        {
            get { return _musicLibrarySelectedBGColor; }
            set { _musicLibrarySelectedBGColor = value; }
        }

        public int PlayListSelectedBGColor
        {
            get { return _playListSelectedBGColor; }
            set { _playListSelectedBGColor = value; }
        }

        /// <summary>
        /// Creates a TempFile from the embedded no-cover image on the first call only; later calls
        /// return the same Path.
        /// </summary>
        public string GetNoCoverPath()
        {
            if (_noCoverPathTempFile == null)
                _noCoverPathTempFile = new LanriNia.Communicator.PluginUtilities.TempFile(Properties.MusicPlayerResources.noCDcover, "NoCDCover.gif");

            return _noCoverPathTempFile.Path;
        }

        public int PlayListSelectedBorderColor
        {
            get { return _playListSelectedBorderColor; }
            set { _playListSelectedBorderColor = value; }
        }

        public int MusicLibrarySelectedBorderColor
        {
            get { return _musicLibrarySelectedBorderColor; }
            set { _musicLibrarySelectedBorderColor = value; }
        }

        public bool MusicListColorIsInitialized
        {
            get { return _musicListColorIsInitialized; }
            set { _musicListColorIsInitialized = value; }
        }

        public bool PlayListColorInitialized
        {
            get { return _playListColorIsInitialized; }
            set { _playListColorIsInitialized = value; }
        }

        #endregion

        #region Properties

        public PlayListViewHandler PlayListViewHandler
        {
            get { return _playListViewHandler; }
        }

        public MusicLibaryDisplayHandler MusicLibaryListViewHandler
        {
            get { return _musicLibaryDisplayHandler; }
        }

        public DisplayDocument DisplayDocument
        {
            get { return _displayDocument; }

            // Besides storing the document, this picks up the document's ButtonTypeHandler, or
            // clears it when set to null, so the handler always belongs to the current document.
            set
            {
                _displayDocument = value;

                if (value != null)
                {
                    _buttonTypeHandler = value.Application.Tools.ButtonTypeHandler;
                }
                else
                {
                    _buttonTypeHandler = null;
                }
            }
        }

        public string SongPosition
        {
            get { return _songPosition; }
        }

        public string SongName
        {
            get { return _songName; }
        }

        public string AlbumTitle
        {
            get { return _songAlbum; }
        }

        public string SongLength
        {
            get { return _songLenght; }
        }

        public string SongArtist
        {
            get { return _songArtist; }
        }

        #endregion

        /// <summary>
        /// Rebuilt on each read from the active user's settings folder plus a "Music Player"
        /// subfolder with a trailing backslash; it needs _displayDocument to be set.
        /// </summary>
        private string SettingsPath
        {
            get
            {
                string path;
                path = _displayDocument.Application.ActiveUser.GetFolder(UserFolder.uSettings);
                path += @"\Music Player\";

                return path;
            }
        }

        public bool PlayListLoaded { get { return _playListLoaded; } }

        /// <summary>
        /// Must run after the constructor and before any library call. It creates _musicLibary and
        /// its display handler, then hooks the player's Loaded event and the library's LoadedDoc
        /// event to the refresh methods.
        /// </summary>
        public void Init()
        {
            _musicLibary = new MusicLibary();
            _musicLibaryDisplayHandler = new MusicLibaryDisplayHandler(this, ref _musicLibary, ref _currentPlayList);

            _audioPlayer.Loaded += new SongLoaded(UpDateSongInfo);
            _musicLibary.LoadedDoc += new MusicLibary.LibaryLoadedDoc(LibraryUpDated);
        }

        /// <summary>
        /// Maps a control command to the matching private method; any other value is ignored.
        /// </summary>
        public void ButtonPress(ControlCommand button)
        {
            switch (button)
            {
                case ControlCommand.Play: Play(); break;
                case ControlCommand.Stop: Stop(); break;
                case ControlCommand.Pause: Pause(); break;
                case ControlCommand.Next: Next(); break;
                case ControlCommand.Prev: Prev(); break;
                default: break;
            }
        }

        /// <summary>
        /// Stops playback and the timer, empties the play list, and resets the library view to no
        /// selection (-1) and the top scroll position before asking the library to load again, so
        /// the view does not point into the old content. Afterwards the library list buttons, song
        /// info and time are refreshed. forced is passed straight to LoadLibary.
        /// </summary>
        public void ReLoadMusicLibrary(bool forced)
        {
            Stop();
            _audioTimer.Stop();
            _currentPlayList.Clear();
            _musicLibaryDisplayHandler.SelectedItem = -1;
            _musicLibaryDisplayHandler.ScrollLevel = 0;
            _musicLibary.LoadLibary(forced);

            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);

            UpDateSongInfo();
            UpDateTimerButton();
        }

        /// <summary>
        /// Start playing Song (Video).
        /// </summary>
        private void Play()
        {
            // Does nothing when the play list is empty, so the timer is not started with nothing
            // to play.
            if (!_currentPlayList.IsEmpty())
            {
                _audioPlayer.Play();
                _audioTimer.Start();
            }
        }

        /// <summary>
        /// Stop playing Song (Video).
        /// </summary>
        private void Stop()
        {
            // Refreshes the time buttons at once, because the stopped timer will not tick again.
            _audioPlayer.Stop();
            _audioTimer.Stop();
            UpDateTimerButton();
        }

        /// <summary>
        /// Pause playing Song (Video).
        /// </summary>
        private void Pause()
        {
            // The timer stops but the position is not cleared, so the paused time stays on the
            // buttons.
            _audioPlayer.Pause();
            _audioTimer.Stop();
        }

        /// <summary>
        /// Next.
        /// </summary>
        private void Next()
        {
            _audioPlayer.Next();
        }

        /// <summary>
        /// Prev.
        /// </summary>
        private void Prev()
        {
            _audioPlayer.Prev();
        }

        /// <summary>
        /// After the volume changes, both the volume text buttons and the volume column buttons are
        /// refreshed so they show the new level; the other three volume methods follow the same
        /// pattern.
        /// </summary>
        public void VolumeUp(int vol)
        {
            _audioPlayer.VolumeUp(vol);

            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerVolumeInfoButton.ButtonTypeID);
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSoundColumnButtonType.ButtonTypeID);
        }

        public void VolumeDown(int vol)
        {
            _audioPlayer.VolumeDown(vol);

            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerVolumeInfoButton.ButtonTypeID);
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSoundColumnButtonType.ButtonTypeID);
        }

        public void SetFixedVolume(int vol)
        {
            _audioPlayer.SetFixedVolume(vol);

            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerVolumeInfoButton.ButtonTypeID);
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSoundColumnButtonType.ButtonTypeID);
        }

        public void MuteVolume()
        {
            _audioPlayer.Mute();
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerVolumeInfoButton.ButtonTypeID);
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSoundColumnButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Returns the volume as the player formats it as text; GetVolumeInt returns the number.
        /// </summary>
        public String GetVolume()
        {
            return _audioPlayer.GetVolume();
        }

        public int GetVolumeInt()
        {
            return _audioPlayer.GetVolumeInt();
        }

        /// <summary>
        /// Builds the path of the large album art image that sits next to a media file in the
        /// Windows Media Player library. For Album the item is found by album title; for Songs by
        /// the song's album, looked up in the music library; for Artist by album artist. The first
        /// match is used, and the file name is AlbumArt_{collection id}_Large.jpg in that item's
        /// folder.
        /// </summary>
        public string GetAlbumArtPath(string name, GetPicturePathType type, bool noCover)
        {
            string sPicturePath = string.Empty;
            IWMPMedia mediaCollectionItem = null;

            // A null or empty name skips the lookup and leaves the path empty.
            if (name != null && !name.Equals(string.Empty))
            {
                try
                {
                    if (type == GetPicturePathType.Album)
                        mediaCollectionItem = _player.mediaCollection.getByAttribute("WM/AlbumTitle", name)[0];
                    else if (type == GetPicturePathType.Songs)
                    {
                        // An empty album name leaves mediaCollectionItem null, so no path is
                        // built.
                        string albumName = GetSongAlbum(name);

                        if (string.Compare(albumName, string.Empty) != 0)
                            mediaCollectionItem = _player.mediaCollection.getByAttribute("WM/AlbumTitle", albumName)[0];
                    }
                    else if (type == GetPicturePathType.Artist)
                        mediaCollectionItem = _player.mediaCollection.getByAttribute("WM/AlbumArtist", name)[0];


                    if (mediaCollectionItem != null)
                    {
                        sPicturePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(mediaCollectionItem.sourceURL),
                            string.Format("AlbumArt_{0}_Large.jpg", mediaCollectionItem.getItemInfo("WM/WMCollectionID")));
                    }
                }
                catch (Exception ex)
                {
                    // Any lookup error is shown to the user and leaves the path empty.
                    ExceptionHandler.ShowException(ex);
                }
            }

            // With noCover true, an empty path or a path to a missing file returns the bundled
            // no-cover image. With noCover false, the built path is returned even if the file does
            // not exist, or an empty string if no path was built.
            if (string.Compare(sPicturePath, string.Empty) == 0)
                if (noCover)
                    return GetNoCoverPath();

            if (!System.IO.File.Exists(sPicturePath))
                if (noCover) return GetNoCoverPath();
            return sPicturePath;
        }

        #region PlayListShowing

        /// <summary>
        /// Resets the library view to the top and asks the library to reload, passing forced on.
        /// Unlike ReLoadMusicLibrary, it leaves playback and the play list alone.
        /// </summary>
        public void LoadPlayListNotRunning(bool forced)
        {
            _musicLibaryDisplayHandler.ScrollLevel = 0;
            _musicLibary.ReloadLibraryForced(forced);
        }


        /// <summary>
        /// Moves to the next album and wraps from the last back to the first: with 3 albums, index
        /// 2 becomes 0. With no albums, or an index already past the end, the index is left
        /// unchanged, but PlayAlbum still runs.
        /// </summary>
        public void PlayNextAlbum()
        {
            List<Album> albumList = _musicLibary.GetAlbumList();

            if (albumList.Count > 0)
            {
                if (CurrentPlayingAlbumIndex < albumList.Count - 1)
                    CurrentPlayingAlbumIndex += 1;
                else if (CurrentPlayingAlbumIndex == (albumList.Count - 1))
                    CurrentPlayingAlbumIndex = 0;
            }
            PlayAlbum();
        }

        /// <summary>
        /// Mirror of PlayNextAlbum: index 0 wraps to Count - 1, so with 3 albums it becomes 2.
        /// </summary>
        public void PlayPrevAlbum()
        {
            List<Album> albumList = _musicLibary.GetAlbumList();

            if (albumList.Count > 0)
            {
                if (CurrentPlayingAlbumIndex > 0)
                    CurrentPlayingAlbumIndex -= 1;
                else if (CurrentPlayingAlbumIndex == 0)
                    CurrentPlayingAlbumIndex = (albumList.Count - 1);
            }

            PlayAlbum();
        }

        /// <summary>
        /// Stops playback, empties the play list and lets the display handler fill it with the
        /// album at CurrentPlayingAlbumIndex. It then plays from the first song and refreshes the
        /// current-album and play list buttons.
        /// </summary>
        private void PlayAlbum()
        {
            _audioPlayer.Stop();
            _currentPlayList.Clear();
            _musicLibaryDisplayHandler.PlayAlbum(CurrentPlayingAlbumIndex);
            PlayAtIndex(0);
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerCurrentlyPlayingAlbumButton.ButtonTypeID);
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerPlayListButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Replays the current album only when the index points into the album list. Unlike
        /// PlayAlbum, it does not refresh the current-album button, because the index is not
        /// changed here.
        /// </summary>
        public void PlayAlbumCurrentAlbumButtonClick()
        {
            List<Album> albumList = _musicLibary.GetAlbumList();

            if (CurrentPlayingAlbumIndex != -1 && CurrentPlayingAlbumIndex < albumList.Count)
            {
                _audioPlayer.Stop();
                _currentPlayList.Clear();
                _musicLibaryDisplayHandler.PlayAlbum(CurrentPlayingAlbumIndex);
                PlayAtIndex(0);
                _buttonTypeHandler.UpdateButtonsByType(MusicPlayerPlayListButtonType.ButtonTypeID);
            }
        }

        /// <summary>
        /// Returns an empty string for -1 or for an index past the end of the album list, so a
        /// library that has shrunk gives no name rather than an out-of-range exception.
        /// </summary>
        public string GetCurrentAlbumName()
        {
            List<Album> albumList = _musicLibary.GetAlbumList();

            if (CurrentPlayingAlbumIndex != -1 )
            {
               if (CurrentPlayingAlbumIndex >= _musicLibary.GetAlbumList().Count)
                        return string.Empty;

               Album  album = albumList[CurrentPlayingAlbumIndex];
               return album.Name;
                }
            return string.Empty;
        }

        #endregion

        /// <summary>
        /// Runs on every timer tick and after Stop or a reload. It does nothing when the active
        /// page has no song-time button. Otherwise it reads the position from the player (empty if
        /// the play list is empty), refreshes those buttons and repaints the window.
        /// </summary>
        private void UpDateTimerButton()
        {
            int btnTypeCnt = _displayDocument.Display.ActivePage.GetButtonCountByType(MusicPlayerSongTimeButtonType.ButtonTypeID);

            if (btnTypeCnt > 0)
            {
                if (_currentPlayList.IsEmpty())
                    _songPosition = string.Empty;
                else
                    _songPosition = _audioPlayer.GetSongCurrentPosition();

                _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSongTimeButtonType.ButtonTypeID);
                _displayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Handler for the player's Loaded event, also called directly; it does nothing before a
        /// DisplayDocument is set. It copies the current song's title, album, length and artist
        /// into the cached fields, or empties them when there is no current song. It then refreshes
        /// the song info buttons, and the album art buttons only if the active page has any.
        /// </summary>
        private void UpDateSongInfo()
        {
            if (_displayDocument != null)
            {
                if (_playListViewHandler != null)
                    _playListViewHandler.UpDate();

                Song song = _currentPlayList.GetCurrentSong();

                if (song != null)
                {
                    _songName = song.Title;
                    _songAlbum = song.Album;
                    _songLenght = song.Length;
                    _songArtist = song.Artist;
                    _songLenght = song.Length;
                }
                else
                {
                    _songName = string.Empty;
                    _songAlbum = string.Empty;
                    _songLenght = string.Empty;
                    _songArtist = string.Empty;
                    _songLenght = string.Empty;
                }

                _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSongNameButtonType.ButtonTypeID);
                _buttonTypeHandler.UpdateButtonsByType(MusicPlayerAlbumTitleButtonType.ButtonTypeID);
                _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSongLengthButtonType.ButtonTypeID);
                _buttonTypeHandler.UpdateButtonsByType(MusicPlayerArtistNameButtonType.ButtonTypeID);

                int btnTypeCnt = _displayDocument.Display.ActivePage.GetButtonCountByType(MusicPlayerAlbumArtButton.ButtonTypeID);
                
                if (btnTypeCnt > 0)
                    _buttonTypeHandler.UpdateButtonsByType(MusicPlayerAlbumArtButton.ButtonTypeID);
            }
        }

        /// <summary>
        /// Starts the timer with playback so the time buttons begin updating.
        /// </summary>
        public void PlayAtIndex(int i)
        {
            _audioPlayer.PlayAtIndex(i);
            _audioTimer.Start();
        }

        /// <summary>
        /// Replaces the play list with the whole library, starts playback from the first song and
        /// switches the library view back to the song list.
        /// </summary>
        public void PlayAll()
        {
            _audioPlayer.Stop();
            // The library writes the full play list into _currentPlayList, which is passed by ref.
            _musicLibary.GetFullPlayList(ref _currentPlayList);
            _audioTimer.Start();
            _playListViewHandler.UpDate();
            _audioPlayer.PlayAtIndex(0);
            _musicLibaryDisplayHandler.ShowSongs();//Show default
        }

        /// <summary>
        /// Selects the named item through the display handler with false as the second argument,
        /// then plays from index 0 of the play list.
        /// </summary>
        public void PlayItemFromLibary(string name)
        {
            // Selected always the first one, need to bee unselected later on
            if (_musicLibaryDisplayHandler.State == DisplayState.Song)
            {
                // In case of play from SongView it must be in that case parsed after end of string:" -Artist (CD cover 124/2005)"
                int pos = name.LastIndexOf(" -");
                // In song view, the text from the last " -" on is cut, so "Title -Band" becomes
                // "Title". A name with no " -", or one that starts with it (pos 0), is used whole.
                string nameWithoutCDCover = name;

                if (pos > 0)
                    nameWithoutCDCover = name.Substring(0, pos);
                nameWithoutCDCover.Trim();
                _musicLibaryDisplayHandler.SelectByName(nameWithoutCDCover, false);
            }
            else
                _musicLibaryDisplayHandler.SelectByName(name, false);

            // Playback always restarts at index 0 after the selection.
            _audioPlayer.PlayAtIndex(0);
            _audioTimer.Start();
        }

        /// <summary>
        /// Works like PlayItemFromLibary but passes true as SelectByName's second argument.
        /// Playback starts at index 0 only when the play list was empty before the add, so adding
        /// to a running list does not restart it.
        /// </summary>
        public void AddItemFromLibary(string name)
        {
            bool first = false;

            // Selected always the first one, need to bee unselected later on
            if (_currentPlayList.SongCount == 0)
                first = true;

            if (_musicLibaryDisplayHandler.State == DisplayState.Song)
            {
                // In case of play from SongView it must be in that case parsed after end of string:" -Artist (CD cover 124/2005)"
                int pos = name.LastIndexOf(" -");
                // Same cut at the last " -" as in PlayItemFromLibary, applied only in song view.
                string nameWithoutCDCover = name;

                if (pos > 0)
                    nameWithoutCDCover = name.Substring(0, pos);
                nameWithoutCDCover.Trim();
                _musicLibaryDisplayHandler.SelectByName(nameWithoutCDCover, true);
            }
            else
                _musicLibaryDisplayHandler.SelectByName(name, true);

            if (first)
                PlayAtIndex(0);

            _playListViewHandler.UpDate();
        }

        /// <summary>
        /// Stores the selected row, then refreshes the selected-album-art and library list buttons
        /// so the highlight and the art follow it.
        /// </summary>
        public void SetMusicLibraryListSelectedItem(int i)
        {
            _musicLibaryDisplayHandler.SelectedItem = i;
            _buttonTypeHandler.UpdateButtonsByType(MusicLibrarySelectedAlbumArt.ButtonTypeID);
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);
        }

        public void PlaySelectedItem()
        {
            // Acts only when an item is selected (index 0 or above), then plays it and refreshes
            // the play list view.
            if (_musicLibaryDisplayHandler.SelectedItem >= 0 && _musicLibaryDisplayHandler.SelectedItem > -1)
            {
                string name;

                name = _musicLibaryDisplayHandler.GetItemAtIndex(_musicLibaryDisplayHandler.SelectedItem);
                PlayItemFromLibary(name);
                _playListViewHandler.UpDate();
            }
        }

        public void AddSelectedItemToPlayList()
        {
            // Acts only when an item is selected (index 0 or above); adding to the play list then
            // follows AddItemFromLibary.
            if (_musicLibaryDisplayHandler.SelectedItem >= 0 && _musicLibaryDisplayHandler.SelectedItem > -1)
            {
                string name;
                name = _musicLibaryDisplayHandler.GetItemAtIndex(_musicLibaryDisplayHandler.SelectedItem);
                AddItemFromLibary(name);
            }
        }

        /// <summary>
        /// Handler for the library's LoadedDoc event. It refreshes both the library list and scroll
        /// status buttons and repaints, but only when a DisplayDocument is set and the active page
        /// shows at least one of them.
        /// </summary>
        private void LibraryUpDated()
        {
            if (_displayDocument != null)
            {
                int btnTypeCntMLList = _displayDocument.Display.ActivePage.GetButtonCountByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);
                int btnTypeCntScrollingStatus = _displayDocument.Display.ActivePage.GetButtonCountByType(MusicLibraryListScollStatusButton.ButtonTypeID);

                if ( btnTypeCntMLList > 0 || btnTypeCntScrollingStatus > 0 )
                {
                    _buttonTypeHandler.UpdateButtonsByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);
                    _buttonTypeHandler.UpdateButtonsByType(MusicLibraryListScollStatusButton.ButtonTypeID);
                    _displayDocument.Application.Tools.Window.Refresh();
                }
            }            
        }

        /// <returns>Album in Artist of song.</returns>
        private string GetSongAlbum(string songName)
        {
            return _musicLibary.GetAlbumSongName(songName);
        }

        /// <summary>
        /// Stops and unloads the song only if the player reports itself initialized. It then clears
        /// the play list and blanks the song info and time buttons.
        /// </summary>
        public void EmptyPlayList()
        {
            if (GetIsAudioPlayerInitialized())
            {
                Stop();
                _audioPlayer.unLoadSong();
            }

            _currentPlayList.Clear();
            UpDateSongInfo();
            ResetSongPositionButton();
        }

        /// <summary>
        /// Blanks the time without asking the player, for use after the play list has been emptied.
        /// </summary>
        private void ResetSongPositionButton()
        {
            _songPosition = string.Empty;
            
            _buttonTypeHandler.UpdateButtonsByType(MusicPlayerSongTimeButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Reads PlayList.xml from the settings folder into the shared play list. If the list has a
        /// current index (not -1), the player loads that song at the saved position and the time
        /// field is set to that position.
        /// </summary>
        public void LoadPlayListFromFile()
        {
            MusicPlayerXmlFileOperations.LoadPlayListFromFile(ref _currentPlayList, Path.Combine(SettingsPath, "PlayList.xml"));

            if (_currentPlayList.Index != -1)
            {
                _audioPlayer.LoadSong(_currentPlayList.Index, _currentPlayList.LastSongPos);
                _songPosition = _currentPlayList.LastSongPos;
            }

            _playListLoaded = true;
            UpDateSongInfo();
        }

        /// <summary>
        /// Stores the player's current position in the play list before writing PlayList.xml, so
        /// LoadPlayListFromFile can restore it.
        /// </summary>
        public void SavePlayList()
        {
            _currentPlayList.LastSongPos = _audioPlayer.GetSongCurrentPosition();
            MusicPlayerXmlFileOperations.SaveList(_currentPlayList, SettingsPath, "PlayList.xml");
        }

        #region Private Methods

        
        /// <summary>
        /// Acts only when no music directories are saved yet. It adds the common music folder from
        /// the registry and the user's My Music folder, skipping empty ones, and saves the
        /// settings; a non-empty list is left untouched.
        /// </summary>
        public static void FindAndSaveDefaultMusicDirectories()
        {
            StringCollection list = Properties.Settings.Default.MusicDirectories;

            if (list.Count == 0)
            {
                string defaultCommonMusicPath = GetCommonMusicFolder();
                string defaultPrivateMusicPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic);

                Properties.Settings.Default.MusicDirectories.Clear();

                if (defaultCommonMusicPath != string.Empty)
                    Properties.Settings.Default.MusicDirectories.Add(defaultCommonMusicPath);

                if (defaultPrivateMusicPath != string.Empty)
                    Properties.Settings.Default.MusicDirectories.Add(defaultPrivateMusicPath);

                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Reads the CommonMusic value under the Explorer Shell Folders key in HKEY_LOCAL_MACHINE.
        /// It returns an empty string when the key or value is missing, or on any error, which is
        /// shown to the user.
        /// </summary>
        private static string GetCommonMusicFolder()
        {
            try
            {
                RegistryKey rkTelephony = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");

                if (rkTelephony != null)
                {
                    // Null is returned when the value is missing.
                    Object regValue = Registry.GetValue(rkTelephony.Name, "CommonMusic", null);

                    if (regValue != null)
                        return regValue.ToString();
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Checks for null, so it can still be called after Close has dropped the player.
        /// </summary>
        public void StopMusic()
        {
            if (_audioPlayer != null)
                _audioPlayer.Stop();
        }

        /// <summary>
        /// Only sets the two library flags; no loading happens here.
        /// </summary>
        public void ResetLibrary()
        {
            _musicLibary.LibaryLoaded = false;
            _musicLibary.LibaryReady = true;
        }

        /// <summary>
        /// Closes the library only, leaving the player, timer and handlers in place.
        /// </summary>
        public void CloseForUserChange()
        {
            if (_musicLibary != null)
                _musicLibary.Close();
        }

        /// <summary>
        /// The player is closed and set to null only when it was initialized; later calls that
        /// use _audioPlayer would fail after this.
        /// </summary>
        public void Close()
        {
            if (_audioPlayer != null && GetIsAudioPlayerInitialized())
            {
                _audioPlayer.Stop();
                _audioPlayer.Close();
                _audioPlayer = null;
            }

            // The timer is closed whatever state the player is in.
            if (_audioTimer != null)
            {
                _audioTimer.Close();
                _audioTimer = null;
            }

            if (_musicLibary != null)
                _musicLibary.Close();

            _playListViewHandler = null;
            _musicLibaryDisplayHandler = null;
        }

        public bool GetIsAudioPlayerInitialized()
        {
            return _audioPlayer.IsInitialized();
        }
    }
}
