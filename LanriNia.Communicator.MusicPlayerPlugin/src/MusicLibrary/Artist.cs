/*
 * Holds an artist name and the songs added to it in insertion order. GetArtistSongs hands out the
 * internal list, so callers that add to it change the artist's songs.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary
{
    public class Artist
    {
        public Artist(string name)
        {
            _songs = new List<Song>();
            _name = name;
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

        public List<Song> GetArtistSongs()
        {
            return _songs;
        }

        public void AddSong(Song s)
        {
            _songs.Add(s);
        }

        private string _name;
        private readonly List<Song> _songs;
    }
}
