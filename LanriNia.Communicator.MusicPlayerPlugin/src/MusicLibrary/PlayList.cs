using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary
{
    /// <summary>
    /// Class representing a play list.
    /// </summary>
    public class PlayList
    {
        private readonly List<Song> _songs;

        private int _index;
        /// <summary>
        /// Saved position in the last song as a string, passed unchanged to and from the player.
        /// </summary>
        private string _lastSongPos;

        /// <summary>
        /// Default constructor, without params.
        /// </summary>
        public PlayList()
        {
            _songs = new List<Song>();
            // -1 means no current song; the getters below return null or an empty string while it
            // is -1.
            _index = -1;
            _lastSongPos = String.Empty;
        }

        /// <summary>
        /// Gets or sets last song position.
        /// </summary>
        public string LastSongPos
        {
            get { return _lastSongPos; }
            set { _lastSongPos = value; }
        }

        /// <summary>
        /// Gets or sets current index.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Gets songs.
        /// </summary>
        public List<Song> Songs
        {
            get { return _songs; }
        }

        /// <summary>
        /// Gets song count.
        /// </summary>
        public int SongCount
        {
            get { return _songs.Count; }
        }

        /// <summary>
        /// Return whether a play list is empty.
        /// </summary>
        /// <returns>True if empty.</returns>
        public bool IsEmpty()
        {
            return _songs.Count == 0;
        }

        /// <summary>
        /// Gets song album.
        /// </summary>
        /// <param name="name">Song name.</param>
        /// <returns>Song album name.</returns>
        public string GetSongAlbum(string name)
        {
            lock (_songs)
            {
                foreach (Song s in _songs)
                {
                    if (s.Title.Equals(name))
                        return s.Album;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets current song.
        /// </summary>
        /// <returns>Current song.</returns>
        public Song GetCurrentSong()
        {
            // Reads at _index without an upper bound check, so a value set through Index past the
            // end throws.
            if (_index > -1 && _songs.Count > 0)
                return _songs[_index];
            return null;
        }

        /// <summary>
        /// Gets song path to the song at this index.
        /// </summary>
        /// <returns>Song path.</returns>
        public string CurrentSongPath()
        {
            
            if (_songs.Count > 0 && _index > -1)
            {
                return _songs[_index].Path;
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets next song path.
        /// </summary>
        /// <returns>Path of next song.</returns>
        public string NextSongPath()
        {
            // Moves forward and wraps to the first song after the last one; with no current song
            // (-1) it also starts at 0. With an empty list the indexer throws.
            if (_index < SongCount-1 && _index > -1)
                _index++;
            else
                _index = 0;

            return _songs[_index].Path;
        }

        /// <summary>
        /// Gets previous song path.
        /// </summary>
        /// <returns>Path of previous song.</returns>
        public string PrevSongPath()
        {
            // Moves back and wraps from the first song to the last. An empty list sets -1 and the
            // indexer throws.
            if (_index > 0 && _index > -1)
                _index--;
            else
                _index = SongCount-1;

            return _songs[_index].Path;
        }

        /// <summary>
        /// Gets path to song at given index.
        /// </summary>
        /// <param name="i">Song index.</param>
        /// <returns>Path of song.</returns>
        public string SongPathAtIndex(int i)
        {
            if (_songs.Count > 0 && i < _songs.Count && i > -1)
            {
                _index = i;
                return _songs[_index].Path;
            }

            return String.Empty;    
        }

        /// <summary>
        /// Gets song at given index.
        /// </summary>
        /// <param name="i">Song index.</param>
        /// <returns>Song at this index.</returns>
        public Song SongAtIndex(int i)
        {
            if (_songs.Count > 0 && i < _songs.Count && i > -1)
                return _songs[i];
            
            return null;    
        }

        /// <summary>
        /// Adds a song to this play list.
        /// </summary>
        /// <param name="song">Song to add.</param>
        public void AddSong(Song song)
        {
            lock (_songs)
                _songs.Add(song);
        }

        /// <summary>
        /// Clears this play list.
        /// </summary>
        public void Clear()
        {
            _songs.Clear();
            _index = -1;
        }

        /// <summary>
        /// Sorts this playlist on album name.
        /// </summary>
        public void SortOnAlbum()
        {
            // Orders by album, then track number, then path, so songs with the same album and
            // track still get a fixed order.
            lock (_songs) _songs.Sort(delegate(Song s1, Song s2)
            {
                int compare1 = s1.Album.CompareTo(s2.Album);
                if (compare1 == 0)
                {
                    int compare2 = s1.TrackNumber.CompareTo(s2.TrackNumber);
                    if (compare2 == 0)
                    {
                        return s1.Path.CompareTo(s2.Path);
                    }
                    else
                    {
                        return compare2;
                    }
                }
                else
                {
                    return compare1;
                }
            });
        }

        /// <summary>
        /// Sorts this playlist on artist name.
        /// </summary>
        public void SortOnArtist()
        {
            // Orders by artist, album, track number and path. A null artist or album on the
            // left-hand song throws.
            lock (_songs) _songs.Sort(delegate(Song s1, Song s2)
            {
                int compare1 = s1.Artist.CompareTo(s2.Artist);

                if (compare1 == 0)
                {
                    int compare2 = s1.Album.CompareTo(s2.Album);

                    if (compare2 == 0)
                    {
                        int compare3 = s1.TrackNumber.CompareTo(s2.TrackNumber);

                        if (compare3 == 0)
                        {
                            return s1.Path.CompareTo(s2.Path);
                        }
                        else
                        {
                            return compare3;
                        }
                            
                    }
                    else
                    {
                        return compare2;
                    }
                }
                else
                {
                    return compare1;
                }
            });
        }

        /// <summary>
        /// Sorts this playlist on title name.
        /// </summary>
        public void SortOnTitle()
        {
            _songs.Sort(delegate(Song s1, Song s2)
            {
                return s1.Title.CompareTo(s2.Title);
            });
        }

        /// <summary>
        /// Sorts this playlist on path name.
        /// </summary>
        public void SortOnPath()
        {
            lock (_songs) _songs.Sort(delegate(Song s1, Song s2)
            {
                return s1.Path.CompareTo(s2.Path);
            });
        }
    }
}
