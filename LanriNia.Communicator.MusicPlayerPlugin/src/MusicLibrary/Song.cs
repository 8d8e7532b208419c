using System.IO;

namespace LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary
{
    /// <summary>
    /// Class representing a song.
    /// </summary>
    public class Song
    {
        private string _title;
        private string _path;
        private string _artist;
        private string _album;
        /// <summary>
        /// Length is kept as text and never parsed here.
        /// </summary>
        private string _length;
        private int _trackNumber;

        /// <summary>
        /// Creates a new song.
        /// </summary>
        /// <param name="title">Song title.</param>
        /// <param name="path">Path to song.</param>
        /// <param name="artist">Artist name.</param>
        /// <param name="album">Album name.</param>
        /// <param name="length">Length string.</param>
        /// <param name="trackNumber">Track number.</param>
        public Song(string title, string path, string artist, string album, string length, int trackNumber)
        {
            _title = title;
            _path = path;
            _artist = artist;
            _album = album;
            _length = length;
            _trackNumber = trackNumber;
        }

        /// <summary>
        /// Gets or sets song title.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Gets or sets song path.
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Gets or sets artist name.
        /// </summary>
        public string Artist
        {
            get { return _artist; }
            set { _artist = value; }
        }

        /// <summary>
        /// Gets or sets album name.
        /// </summary>
        public string Album
        {
            get { return _album; }
            set { _album = value; }
        }

        /// <summary>
        /// Gets or sets length.
        /// </summary>
        public string Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Gets or sets song track number.
        /// </summary>
        public int TrackNumber
        {
            get { return _trackNumber; }
            set { _trackNumber = value; }
        }
    }
}
