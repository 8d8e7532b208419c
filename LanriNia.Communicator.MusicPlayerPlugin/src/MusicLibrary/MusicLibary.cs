namespace LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains the PlayList for the cached library.
    /// Uses a separate thread to update the library when it is empty or refreshed.
    /// </summary>
    public class MusicLibary {
        #region Fields
        public delegate void LibaryLoadedDoc();

        public event LibaryLoadedDoc LoadedDoc;
        /// <summary>
        /// The library lists are static, so every instance shares them and each constructor
        /// replaces them with fresh empty lists.
        /// </summary>
        private static PlayList _fullList;
        private static List<Album> _allAlbums;
        private static List<Artist> _allArtists;
        private bool _libaryLoaded;
        /// <summary>
        /// Starts true so the first LoadLibary call is allowed to begin a build.
        /// </summary>
        private bool _libaryReady = true;
        private MusicLibaryBuilderThread _builderThread;
        private MusicLibaryBuilder _musicLibraryBuilder;
        private TimerForm _timerForm;
        private string _musicFilePath = string.Empty;
        private bool _firstBuild = true;

        #endregion

        #region Constructor

        public MusicLibary() {
            _fullList = new PlayList();
            _allAlbums = new List<Album>();
            _allArtists = new List<Artist>();
        }

        #endregion

        #region Public Properties

        public bool LibaryLoaded {
            get { return _libaryLoaded; }
            set { _libaryLoaded = value; }
        }

        public bool LibaryReady {
            get { return _libaryReady; }
            set { _libaryReady = value; }
        }

        /// <summary>
        /// Gets or sets the music file path.
        /// </summary>
        /// <value>The music file path.</value>
        public string MusicFilePath {
            get { return _musicFilePath; }
            set { _musicFilePath = value; }
        }

        #endregion

        #region Public Library Methods

        /// <summary>
        /// Library the lock.
        /// </summary>
        public void LibraryLock() {
            _libaryReady = false;
        }

        /// <summary>
        /// Library the un lock.
        /// </summary>
        public void LibraryUnLock() {
            _libaryReady = true;
        }

        /// <summary>
        /// Reloads the library forced.
        /// </summary>
        /// <param name="forced">if set to <c>true</c> [forced].</param>
        public void ReloadLibraryForced(bool forced) {
            // Closing the running build before resetting the ready flag lets LoadLibary start a
            // fresh build rather than return early.
            if (_builderThread != null) {
                _builderThread.Close();
            }
            _libaryReady = true;
            LoadLibary(forced);
        }

        /// <summary>
        /// Loads the libary.
        /// </summary>
        /// <param name="forced">if set to <c>true</c> [forced].</param>
        public void LoadLibary(bool forced) {
            if (_musicLibraryBuilder == null) {
                _musicLibraryBuilder = new MusicLibaryBuilder();
            }

            // The builder thread is created once and keeps ref bindings to the shared lists, so
            // those lists are cleared in place below rather than replaced.
            if (_musicLibraryBuilder != null && _builderThread == null) {
                _builderThread = new MusicLibaryBuilderThread(_musicLibraryBuilder,
                                                              ref _fullList,
                                                              ref _allAlbums,
                                                              ref _allArtists);
                // Loaded is a static event, so UpDateLibary is hooked once, when the builder
                // thread is first created.
                MusicLibaryBuilderThread.Loaded += UpDateLibary;
            }
            // A build is already running while _libaryReady is false; returning here keeps a
            // second build from starting over it.
            if (!_libaryReady)
                return;

            MusicPlayerDocument.FindAndSaveDefaultMusicDirectories();
            // Ready and loaded are both dropped before the lists are cleared, so callers see an
            // unloaded library until UpDateLibary sets both back to true.
            _libaryReady = false;
            _libaryLoaded = false;
            if (_timerForm == null) {
                _timerForm = new TimerForm(this);
            }
            _timerForm.timer1.Start();
            // Cleared in place because the builder thread holds references to these same list
            // objects.
            _allArtists.Clear();
            _allAlbums.Clear();
            _fullList.Clear();
            _builderThread.Start(forced);
        }

        /// <summary>
        /// Notifies the document.
        /// </summary>
        public void NotifyDocument() {
            // LoadedDoc is raised without a null check, so a handler has to be attached before
            // this is called.
            LoadedDoc();

            // The timer keeps running until a build has finished and the library is ready again.
            if (!_libaryLoaded || !_libaryReady)
                return;

            if (_timerForm == null) {
                _timerForm = new TimerForm(this);
            }
            _timerForm.timer1.Stop();
        }

        /// <summary>
        /// Updates the libary.
        /// </summary>
        public void UpDateLibary() {
            _libaryLoaded = true;
            _libaryReady = true;
            if (_firstBuild) {
                _firstBuild = false;
            }
        }

        #endregion

        #region Public Fish Helper Methods

        /// <summary>
        /// Songs the count.
        /// </summary>
        /// <returns></returns>
        public int SongCount() {
            return _fullList.SongCount;
        }

        /// <summary>
        /// Gets the name of the album song.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public string GetAlbumSongName(string name) {
            return _fullList.GetSongAlbum(name);
        }

        /// <summary>
        /// Gets the name of the real song.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string GetRealSongNameAtIndex(int index) {
            // Triggers a background load on first use; the index check below runs against whatever
            // the list holds right now, which may still be empty.
            if (_libaryReady && !_libaryLoaded) {
                LoadLibary(false);
            }


            // An index past the end gives an empty string instead of throwing; a negative index is
            // not guarded.
            if (index < _fullList.SongCount) {
                return _fullList.Songs[index].Title;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the name of the friendly song.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string GetFriendlySongNameAtIndex(int index) {
            if (_libaryReady && !_libaryLoaded) {
                LoadLibary(false);
            }
            if (index < _fullList.SongCount) {
                // Shown as "Title - Artist", or just the title when the artist is empty.
                return _fullList.Songs[index].Artist.Equals(string.Empty)
                           ? _fullList.Songs[index].Title
                           : _fullList.Songs[index].Title
                             + " - " + _fullList.Songs[index].Artist;
            }
            return string.Empty;
        }

        #endregion

        #region Playback Methods

        /// <summary>
        /// Gets the full play list.
        /// </summary>
        /// <param name="playList">The PlayList.</param>
        public void GetFullPlayList(ref PlayList playList) {
            // Starts a load if needed but copies whatever is in the library now, so during a build
            // the copy may be partial or empty. The lock keeps the builder thread from adding to or
            // sorting the library while it is copied.
            if (!_libaryLoaded && _libaryReady) {
                LoadLibary(false);
            }
            playList.Clear();
            lock (_fullList.Songs) {
                foreach (Song songInfo in _fullList.Songs) {
                    playList.AddSong(songInfo);
                }
            }
        }

        /// <summary>
        /// Gets the play list with one album.
        /// </summary>
        /// <param name="albumName">Name of the album.</param>
        /// <param name="pl">The PlayList</param>
        /// <param name="add">if set to <c>true</c> [add].</param>
        public void GetPlayListWithOneAlbum(string albumName, ref PlayList pl, bool add
            ) {
            if (!_libaryLoaded && _libaryReady) {
                LoadLibary(false);
            }
            if (!add) {
                pl.Clear();
            }
            foreach (Album album in _allAlbums) {
                // Name matching is ordinal and case-sensitive, and only the first album with that
                // name is added.
                if (string.Compare(album.Name, albumName) == 0) {
                    FillPlayListWithSongsFromAlbum(album, ref pl);
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the play list with one song.
        /// </summary>
        /// <param name="songName">Name of the song.</param>
        /// <param name="pl">The play list.</param>
        /// <param name="add">if set to <c>true</c> [add].</param>
        public void GetPlayListWithOneSong(string songName, ref PlayList pl, bool add) {
            if (!_libaryLoaded && _libaryReady) {
                LoadLibary(false);
            }
            if (!add) {
                pl.Clear();
            }
            lock (_fullList.Songs) {
                foreach (Song songInfo in _fullList.Songs) {
                    // Only the first song whose title matches exactly is added, even when several
                    // songs share that title.
                    if (string.Compare(songInfo.Title, songName) == 0) {
                        pl.AddSong(songInfo);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the play list with songs from album.
        /// </summary>
        /// <param name="a">An album .</param>
        /// <param name="pl">The play list.</param>
        private void FillPlayListWithSongsFromAlbum(Album a, ref PlayList pl) {
            foreach (Song songInfo in a.GetAlbumSongs()) {
                pl.AddSong(songInfo);
            }
        }

        /// <summary>
        /// Gets the play list with songs from the artist.
        /// </summary>
        /// <param name="artistName">Name of the artist.</param>
        /// <param name="pl">The play list.</param>
        /// <param name="add">if set to <c>true</c> [add].</param>
        public void GetPlayListWithOnArtist(string artistName, ref PlayList pl, bool add) {
            if (!_libaryLoaded && _libaryReady) {
                LoadLibary(false);
            }
            if (!add) {
                pl.Clear();
            }
            foreach (Artist artist in _allArtists) {
                if (string.Compare(artist.Name, artistName) != 0)
                    continue;
                FillPlayListWithSongsFromArtist(artist, ref pl);
                break;
            }
        }

        /// <summary>
        /// Fills the play list.
        /// </summary>
        /// <param name="a">An artist.</param>
        /// <param name="pl">The play list.</param>
        private void FillPlayListWithSongsFromArtist(Artist a, ref PlayList pl) {
            foreach (Song songInfo in a.GetArtistSongs()) {
                pl.AddSong(songInfo);
            }
        }

        #endregion

        #region Public Fish Public Get Methods

        /// <summary>
        /// Gets the album list.
        /// </summary>
        /// <returns></returns>
        public List<Album> GetAlbumList() {
            if (_libaryReady && !_libaryLoaded) {
                LoadLibary(false);
            }

            // Returns the shared live list, not a copy, so the builder may change it while the
            // caller is reading it.
            return _allAlbums;
        }

        /// <summary>
        /// Gets the artist list.
        /// </summary>
        /// <returns></returns>
        public List<Artist> GetArtistList() {
            if (_libaryReady && !_libaryLoaded) {
                LoadLibary(false);
            }

            return _allArtists;
        }

        #endregion

        #region Closing And Cleanup methods

        /// <summary>
        /// Closes the info object
        /// </summary>
        public void Close() {
            if (_builderThread != null) {
                _builderThread.Close();
                _builderThread = null;
            }
        }

        /// <summary>
        /// Return The Count of Artist Objects
        /// </summary>
        public int GetArtistListCount() {
            return _allArtists.Count;
        }

        /// <summary>
        /// Return The Count of Album Objects
        /// </summary>
        public int GetAlbumCount() {
            return _allAlbums.Count;
        }

        #endregion
    }
}
