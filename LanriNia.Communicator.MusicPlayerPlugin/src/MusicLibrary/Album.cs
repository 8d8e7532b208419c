/*
 * Holds a named album and the songs added to it in order, and records the artist of the first song
 * added as the album's artist.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary
{
    public class Album
    {
        public Album(string name)
        {
            _name = name;
            _artist = string.Empty;
            _songs = new List<Song>();
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public void AddSong(Song s)
        {
            _songs.Add(s);
            // Only the first song sets _artist; later songs leave it unchanged.
            if (_songs.Count == 1)
            {
                _artist = s.Artist;
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public List<Song> GetAlbumSongs()
        {
            return _songs;
        }

        private string _name;
        private string _artist;
        private readonly List<Song> _songs;
    }
}
