/*
 * Scans the configured music folders for .mp3, .wma, .m4a and .wav files, turns each file into a
 * Song, adds it to a PlayList, then groups the list into Album and Artist objects and saves it as
 * XML. LoadLibary is the entry point. If a saved library exists and the load is not forced, it
 * reads that file and then scans only for paths not already listed. Otherwise it deletes the file
 * and rebuilds from a full scan. A stop flag, passed by reference, is checked between files to end
 * the scan early; the partial list is still saved, but no grouping is done. Tags come from
 * UltraID3 for mp3 and from the AudioDjStudio tag reader for wma and m4a. Other files get only
 * their file name and duration, measured by loading them into sound slot 1.
 */
namespace LanriNia.Communicator.MusicPlayerPlugin {
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using AudioDjStudio;
    using HundredMilesSoftware.UltraID3Lib;
    using MusicLibrary;
    using Properties;
    using Utilities;
    using Settings = Properties.Settings;
    #endregion
    /// <summary>
    /// Looks for music files, and reads there tags and adds them to our Music Library
    /// </summary>
    internal class MusicLibaryBuilder {
        #region Constants

        /// <summary>
        /// Saved under Settings.Default.Path. It is both read for incremental loads and rewritten
        /// after every load.
        /// </summary>
        private const string MusicLibraryFileName = "MusicLibrary.xml";
        /// <summary>
        /// CreateSong compares these endings without regard to case to pick a tag reader. Wav has
        /// no ending constant, so it falls through to ReadUnsportedtTagFormat.
        /// </summary>
        private const string Mp3FileEnding = ".mp3";
        private const string WmaFileEnding = ".wma";
        private const string M4AFileEnding = ".m4a";
        /// <summary>
        /// Search patterns for DirectoryInfo.GetFiles. Each one causes a separate recursive walk of
        /// the folder tree.
        /// </summary>
        private const string Mp3AllFiles = "*.mp3";
        private const string WmaAllFiles = "*.wma";
        private const string M4AAllFiles = "*.m4a";
        private const string WavAllFiles = "*.wav";

        #endregion

        #region Fields

        /// <summary>
        /// Taken from the MusicLibaryUserControl created in the constructor. Slot 1 is used to load
        /// untagged files and is closed at the end of LoadLibary.
        /// </summary>
        private readonly AudioDjStudio AudioPlayer;
        private readonly MusicLibaryUserControl _mlu;
        /// <summary>
        /// One reader is reused for every mp3. Each Read replaces the tags from the previous file.
        /// </summary>
        private readonly UltraID3 _tagReader;

        #endregion

        #region Native Methods

        /// <summary>
        /// Win32 call that gives the short 8.3 form of a path. It is used so that paths with
        /// non-ASCII characters can be handed to the audio library and stored in songs.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(string longPath, StringBuilder shortPath, int bufferSize);

        #endregion

        #region Constructors

        /// <summary>
        /// The audio player comes from the user control, so the control must be created before
        /// AudioPlayer is set.
        /// </summary>
        public MusicLibaryBuilder() {
            _tagReader = new UltraID3();
            _mlu = new MusicLibaryUserControl();
            AudioPlayer = _mlu.Audio;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads The Libary
        /// </summary>
        /// <param name="list">The PlayList</param>
        /// <param name="stop"><see langword="true" /> indicates this thread should exit.</param>
        /// <param name="albums">All Album Objects</param>
        /// <param name="artists">All Artist Objects</param>
        /// <param name="forced">if set to <c>true</c> [forced].</param>
        public void LoadLibary(ref PlayList list,
                               ref bool stop,
                               ref List<Album> albums,
                               ref List<Artist> artists,
                               bool forced)
        {
            // Any exception is shown through ExceptionHandler and ends the load. When this happens
            // the list is not saved and sound slot 1 is not closed.
            try {
                var strs = new StringCollection();
                // Only configured folders that exist right now are kept, so folders that have been
                // removed are not scanned.
                GetMusicDirectories(strs);


                // Incremental path: a saved library exists and no rebuild was forced.
                if(File.Exists(Path.Combine(Settings.Default.Path, MusicLibraryFileName)) && !forced) {
                        
                    // The saved songs go into list first, so that BuildMusicLibrary can skip files
                    // whose paths are already present.
                    MusicPlayerXmlFileOperations.LoadListFromFile(ref list,
                                                                  Path.Combine(Settings.Default.Path,
                                                                               MusicLibraryFileName),strs);

                    foreach (string path in strs) {
                        if (Directory.Exists(path)) {
                            BuildMusicLibrary(path, ref list, ref stop);
                        }
                    }
                } else {
                    // A forced load, or a missing file, rebuilds everything. The old XML is
                    // removed first, so a stale file cannot be read again if this rebuild is cut
                    // short.
                    if(File.Exists(Path.Combine(Settings.Default.Path, MusicLibraryFileName))) {
                        File.Delete(Path.Combine(Settings.Default.Path, MusicLibraryFileName));
                    }
                    foreach (string path in strs) {
                        if (Directory.Exists(path)) {
                            BuildLibraryFromGroundUp(path, ref list, ref stop);
                        }
                    }
                }
                // Album and artist grouping runs only after a scan completes. A stopped scan still
                // saves whatever songs were gathered so far.
                if (!stop) {
                    BuildAlbumList(list, ref albums);
                    BuildArtistList(list, ref artists);
                    MusicPlayerXmlFileOperations.SaveList(list, Settings.Default.Path, MusicLibraryFileName);
                    AudioPlayer.CloseSound(1);
                } else {
                    MusicPlayerXmlFileOperations.SaveList(list, Settings.Default.Path, MusicLibraryFileName);
                    AudioPlayer.CloseSound(1);
                }
            }
            catch (Exception ex) {
                ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Fills strs in place. If reading the settings throws, the error is shown and strs keeps
        /// the folders already added.
        /// </summary>
        private static void GetMusicDirectories(StringCollection strs) {
            try{
                   foreach(string path in Settings.Default.MusicDirectories) {
                       if (Directory.Exists(path)) {
                           strs.Add(path);
                       }
                }
            }
            catch(Exception ex) {
                ExceptionHandler.ShowException(ex);
            }
        }
        

        /// <summary>
        /// Builds the library from ground up.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="list">
        /// The PlayList
        /// </param>
        /// <param name="stop">
        /// if set to <c>true</c> [stop].
        /// </param>
        private void BuildLibraryFromGroundUp(string path, ref PlayList list,
                                              ref bool stop) {
            // The whole file list is gathered before any song is made. Once stop is set, continue
            // skips every remaining file. Songs that CreateSong returns as null are left out.
            IEnumerable<string> fileList = GetAllMusicFiles(path);
            foreach (string file in fileList) {
                if (stop) continue;
                Song info = CreateSong(file);
                if(info != null) {
                    list.AddSong(info);
                }
            }
        }

        /// <summary>
        /// Builds The Music Library
        /// </summary>
        /// <param name="path">The latest path to search for music</param>
        /// <param name="list">
        /// The current list
        /// </param>
        /// <param name="stop">ForceStop the Library Build</param>
        public void BuildMusicLibrary
            (string path, ref PlayList list, ref bool stop) {
            // Used on the incremental path. Unlike BuildLibraryFromGroundUp, it adds only files
            // whose path is not already in list.
            IEnumerable<string> fileList = GetAllMusicFiles(path);
            AddNewSongs(fileList, ref list, ref stop);
        }

        /// <summary>
        /// Gets all music files in the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        private static IEnumerable<string> GetAllMusicFiles(string path){
            // The four walks run one after another, so files are grouped by type rather than by
            // folder. For example, a folder holding a.wav and b.mp3 yields b.mp3 first.
            var fileList = new List<String>();
            GetFilesByType(path, ref fileList, Mp3AllFiles);
            GetFilesByType(path, ref fileList, WmaAllFiles);
            GetFilesByType(path, ref fileList, M4AAllFiles);
            GetFilesByType(path, ref fileList, WavAllFiles);
            return fileList;
        }

        /// <summary>
        /// Adds the new songs.
        /// </summary>
        /// <param name="fileList">The file list.</param>
        /// <param name="list">
        /// The currnet PlayList
        /// </param>
        /// <param name="stop">ForceStop the Library Build</param>
        private void AddNewSongs(IEnumerable<string> fileList,
            ref PlayList list, ref bool stop) {
            // BinarySearch needs songPaths in sorted order. Sorting the list by path first and
            // copying the paths in that order provides it.
            list.SortOnPath();
            var songPaths = new ArrayList();
            foreach (Song s in list.Songs) {
                songPaths.Add(s.Path);
            }
            foreach (string file in fileList) {
                if (stop) {
                    break;
                }
                // Stored songs hold the short-path form of non-ASCII paths, because CreateSong
                // passes tempPath to Song. The scanned path is converted the same way before
                // lookup. A result of 0 or more means the path was found, so the file is skipped.
                // Songs added during this loop are not put into songPaths.
                int i = songPaths.BinarySearch(GetUnicodeSafeString(file));
                if(i >= 0 && i < songPaths.Count) continue;
                Song info = CreateSong(file);
                if(info != null)
                {
                    list.AddSong(info);
                }
            }
        }

        #region Create Song
        /// <summary>
        /// Gets the short path of the sorce.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        private static string GetUnicodeSafeString(string path){
            // Paths that pass ContainsNonAscii are returned unchanged. Only others are replaced by
            // their short form, using a 255-character buffer.
            string returnStr= path;
            if(ContainsNonAscii(path)) {
                const int Capacity = 255;
                var shortPath = new StringBuilder(Capacity);
                GetShortPathName(path, shortPath, shortPath.Capacity);
                returnStr = shortPath.ToString();
            }
            return returnStr;
        }

        /// <summary>
        /// Determines whether [contains non ascii] [the specified path].
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        /// 	<c>true</c> if [contains non ascii] [the specified path]; 
        /// otherwise, <c>false</c>.
        /// </returns>
        private static bool ContainsNonAscii(string path){
            // Only characters above 256 count. For example, 'é' (233) leaves a path unchanged,
            // while 'ā' (257) causes conversion.
            return path.Any(t => t > 256);
        }
        /// <summary>
        /// Creates the song.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        private Song CreateSong(string path) {
            // Tags are chosen by the text after the last dot of the file name. Any exception from
            // the readers is shown and null is returned, and callers skip null songs.
            Song returnSong ;
            try{
                string tempPath = GetUnicodeSafeString(path);

                string fileName = Path.GetFileName(path);
                int index = fileName.LastIndexOf(".");
                string extension = fileName.Substring(index);
                if(extension.Equals(Mp3FileEnding, StringComparison.OrdinalIgnoreCase)) {
                    returnSong = ReadMp3Tags(path, tempPath);
                }
                else if(extension.Equals(WmaFileEnding, StringComparison.OrdinalIgnoreCase)) {
                    returnSong = ReadWmaTags(path, tempPath);
                }
                else if(extension.Equals(M4AFileEnding, StringComparison.OrdinalIgnoreCase)) {
                    returnSong = ReadM4aTags(path, tempPath);
                }
                else 
                {
                    // Wav files, and any other ending, take this route.
                    returnSong = ReadUnsportedtTagFormat(path, tempPath);
                }
            }
            catch(Exception ex) {
                ExceptionHandler.ShowException(ex);
                return null;
            }
            return returnSong;
        }
        /// <summary>
        /// Reads the unsportedt tag format.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="tempPath">The temp path.</param>
        /// <returns></returns>
        private Song ReadUnsportedtTagFormat(string path, string tempPath) {
            // The title is the file name including its extension, artist and album are the Unknown
            // resource, and the track is -1. Any text after a NUL is cut from the duration, and
            // the first five characters are kept. A shorter string makes Substring throw, which
            // CreateSong turns into null.
            var title = Path.GetFileName(path);
            AudioPlayer.LoadSound(1, tempPath);
            string duration = TrimInfoStrings(AudioPlayer.GetFormattedSoundDuration(1));
            return new Song(title, tempPath, MusicPlayerResources.UnKnown, MusicPlayerResources.UnKnown,
                                       duration.Substring(0, 5), -1);
        }

        /// <summary>
        /// Reads the M4a tags.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="tempPath">The temp path.</param>
        /// <returns></returns>
        private Song ReadM4aTags(string path,  string tempPath) {
            // Fields are read only when the analysis reports an MP4 tag. TryParse sets track to 0
            // when it fails, so the reset below restores the default of 1 for a missing or
            // non-numeric track.
            enumTagAvailable tags = AudioPlayer.TagsReader.ALL_AnalyzeSoundFile(tempPath);
            var album = string.Empty;
            var artist = string.Empty;
            var title = string.Empty;
            int track = 1;
            if((tags & enumTagAvailable.TAG_FLAG_MP4) != 0) {
                album =
                    AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_ALBUM);
                artist =
                    AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_ARTIST);
                title =
                    AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_TITLE);
                if(!Int32.TryParse(AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_TRACK), out track))
                {
                    track = 1;
                }
            }

            // The duration is measured from the file path without loading it into a sound slot. As
            // in the untagged case, it is cut at a NUL and to five characters.
            string duration = TrimInfoStrings(AudioPlayer.GetFormattedSoundFileDuration(tempPath)).Substring(0, 5);

            // An empty title falls back to the file name, and an empty album or artist falls back
            // to Unknown.
            if(string.Compare(title, string.Empty) == 0) {
                title = Path.GetFileName(path);
            }
            if(string.Compare(album, string.Empty) == 0) {
                album = MusicPlayerResources.UnKnown;
            }
            if(string.Compare(artist, string.Empty) == 0) {
                artist = MusicPlayerResources.UnKnown;
            }
            return new Song(title, tempPath, artist, album, duration, track);
        }

        /// <summary>
        /// Reads the WMA tags.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="tempPath">The temp path.</param>
        /// <returns></returns>
        private Song ReadWmaTags(string path, string tempPath) {
            // Same steps as ReadM4aTags, but gated on the WMA tag flag.
            enumTagAvailable tags = AudioPlayer.TagsReader.ALL_AnalyzeSoundFile(tempPath);
            var album = string.Empty;
            var artist = string.Empty;
            var title = string.Empty;
            int track = 1;
            if((tags & enumTagAvailable.TAG_FLAG_WMA) != 0) {
                album =
                    AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_ALBUM);
                artist =
                    AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_ARTIST);
                title =
                    AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_TITLE);
                if(!Int32.TryParse(AudioPlayer.TagsReader.ALL_CommonFrameGet(enumTagFields.TAG_FIELD_TRACK), out track))
                {
                    track = 1 ;
                }
            }

            string duration = TrimInfoStrings(AudioPlayer.GetFormattedSoundFileDuration(tempPath)).Substring(0, 5);

            if(string.Compare(title, string.Empty) == 0) {
                title = Path.GetFileName(path);
            }
            if(string.Compare(album, string.Empty) == 0) {
                album = MusicPlayerResources.UnKnown;
            }
            if(string.Compare(artist, string.Empty) == 0) {
                artist = MusicPlayerResources.UnKnown;
            }
            return new Song(title, tempPath, artist, album,duration, track);
        }

        /// <summary>
        /// Reads the MP3 tags.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="tempPath">The temp path.</param>
        /// <returns></returns>
        private Song ReadMp3Tags(string path, string tempPath) {
            // UltraID3 reads the original path, while the Song stores tempPath. If Read throws,
            // durationString stays empty and only the file name and Unknown values are used.
            var album = string.Empty;
            var artist = string.Empty;
            var title = string.Empty;
            var durationString = string.Empty;
            int track = 1;
            bool read = true;
            try {
                _tagReader.Read(path);
            }
            catch {
                read = false;
            }
            if(read){
            try {
                // ID3v2 is preferred. ID3v1 is used only when there is no v2 tag.
                if(_tagReader.ID3v2Tag.ExistsInFile) {
                    album = _tagReader.ID3v2Tag.Album;
                    artist = _tagReader.ID3v2Tag.Artist;
                    title = _tagReader.ID3v2Tag.Title;

                    if(_tagReader.TrackNum != null) {
                        track = (int) _tagReader.TrackNum;
                    }
                }
                else if(_tagReader.ID3v1Tag.ExistsInFile)
                {
                    title = _tagReader.ID3v1Tag.Title;
                    album = _tagReader.ID3v1Tag.Album;
                    artist = _tagReader.ID3v1Tag.Artist;
                    if(_tagReader.TrackNum != null)
                    {
                        track = (int)_tagReader.TrackNum;
                    }
                }
            }
            catch {
                // If reading any tag property throws, all tag fields are cleared and track becomes
                // 0, not the default 1.
                album = string.Empty;
                artist = string.Empty;
                title = string.Empty;
                track = 0;
            }
            // The duration is still read when tag access failed, as long as Read itself succeeded.
            TimeSpan time = _tagReader.Duration;
            // mm is the minutes component only. For example, 3 min 25 s gives 03:25, but 1 h 2 min
            // 5 s gives 02:05.
            durationString = time.ToString("mm\\:ss");
            }
            if(string.Compare(title, string.Empty) == 0) {
                title = Path.GetFileName(path);
            }
            if(string.Compare(album, string.Empty) == 0) {
                album = MusicPlayerResources.UnKnown;
            }
            if(string.Compare(artist, string.Empty) == 0) {
                artist = MusicPlayerResources.UnKnown;
            }
            return new Song(title, tempPath, artist, album, durationString, track);
        }

        /// <summary>
        /// Gets the files by type.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="fileList">The file list.</param>
        /// <param name="type">The type.</param>
        private static void GetFilesByType(string directory, 
            ref List<String> fileList, string type) {
            try { 
                // Depth first: each subfolder's files are added before the files of the folder
                // itself. A failure in one folder is caught within its own call, so sibling
                // folders are still scanned.
                string[] directories = Directory.GetDirectories(directory);

                foreach(string subDirectory in directories) {
                    GetFilesByType(subDirectory, ref fileList, type);
                }

                var info = new DirectoryInfo(directory);
                var foundFiles = info.GetFiles(type);

                foreach (var file in foundFiles)
                {
                    // Full paths are stored. These are the strings later compared against saved
                    // song paths.
                    fileList.Add(Path.Combine(file.DirectoryName, file.Name));              
                }
                
            }
            catch(Exception ex) {
                ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Trims the info strings.
        /// </summary>
        /// <param name="s">The String</param>
        /// <returns></returns>
        private static string TrimInfoStrings(string s) {
            // Cuts the string at the first NUL character. For example, "03:25" followed by a NUL
            // and padding becomes "03:25".
            int nullIndex = s.IndexOf("\0");
            return nullIndex > -1 ? s.Remove(nullIndex) : s;
        }
        #endregion
        #endregion

        #region Public Sort Methods
        /// <summary>
        /// Builds the artist list, and Sorts the Music Library on Artist's
        /// </summary>
        /// <param name="list">The PlayList to sort.</param>
        /// <param name="allArtists">All Artist Objects</param>
        private void BuildArtistList
            (PlayList list, ref List<Artist> allArtists) {
            // Sorting by artist puts songs with the same artist next to each other, which
            // GetArtists relies on. An empty list adds nothing, and existing entries in allArtists
            // are kept.
            list.SortOnArtist();
            if(list.SongCount > 1) {
                GetArtists(list, allArtists);
            }
            else if(list.SongCount == 1) {
                string name = list.SongAtIndex(0).Artist;
                var artist = new Artist(name);
                allArtists.Add(artist);
                artist.AddSong(list.SongAtIndex(0));
            }
        }

        /// <summary>
        /// Builds the album list. And Sorts the Music Library on Album.
        /// </summary>
        /// <param name="list">The PlayList to sort.</param>
        /// <param name="allAlbums">All album objects.</param>
        public  void        
            BuildAlbumList(PlayList list, ref List<Album> allAlbums) {
            // Sorting by album puts songs from the same album next to each other, which GetAlbums
            // relies on. An empty list adds nothing, and existing entries in allAlbums are kept.
            list.SortOnAlbum();
            if(list.SongCount > 1) {
                GetAlbums(list, allAlbums);
            }
            else if(list.SongCount == 1) {
                string name = list.SongAtIndex(0).Album;
                var album = new Album(name);
                allAlbums.Add(album);
                album.AddSong(list.SongAtIndex(0));
            }
        }

        /// <summary>
        /// Gets the albums.
        /// </summary>
        /// <param name="list">The PlayList.</param>
        /// <param name="allAlbums">All albums.</param>
        private void GetAlbums(PlayList list, List<Album> allAlbums) {
            // Groups runs of equal names in one pass, comparing names by current culture and
            // ignoring case. Each Album takes the name of its first song. For example, album names
            // "X", "x", "Y" give two albums: "X" with 2 songs and "Y" with 1.
            string currentAlbumName = list.SongAtIndex(0).Album;
            var album = new Album(currentAlbumName);
            allAlbums.Add(album);
            album.AddSong(list.SongAtIndex(0));
            for(var i = 1; i < list.SongCount; i++) {
                if(!currentAlbumName.Equals(list.SongAtIndex(i).Album, StringComparison.CurrentCultureIgnoreCase)) {
                    string tempAlbumName = list.SongAtIndex(i).Album;
                    album = new Album(tempAlbumName);
                    allAlbums.Add(album);
                    album.AddSong(list.SongAtIndex(i));
                    currentAlbumName = tempAlbumName;
                }
                else {
                    album.AddSong(list.SongAtIndex(i));
                }
            }
        }

        /// <summary>
        /// Gets the artist list.
        /// </summary>
        /// <param name="list">The PlayList.</param>
        /// <param name="allArtists">All artists</param>
        private void GetArtists(PlayList list,List<Artist> allArtists) {
            // Same run grouping as GetAlbums, applied to artist names on the list sorted by
            // artist.
            string currentArtistName = list.SongAtIndex(0).Artist;
            var artist = new Artist(currentArtistName);
            allArtists.Add(artist);
            artist.AddSong(list.SongAtIndex(0));
            for(var i = 1; i < list.SongCount; i++) {
                if(!currentArtistName.Equals(list.SongAtIndex(i).Artist, StringComparison.CurrentCultureIgnoreCase)) {
                    string tempArtistName = list.SongAtIndex(i).Artist;
                    artist = new Artist(tempArtistName);
                    allArtists.Add(artist);
                    artist.AddSong(list.SongAtIndex(i));
                    currentArtistName = tempArtistName;
                }
                else {
                    artist.AddSong(list.SongAtIndex(i));
                }
            }
        }
        #endregion
    }
}
