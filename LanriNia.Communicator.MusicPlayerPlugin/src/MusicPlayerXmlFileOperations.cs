/*
 * Saves and loads music libraries and playlists as XML: a PlayList root with a version attribute
 * of 3 holding one Song element per track, each with six children in a fixed order. Saves write a
 * .tmp file beside the target and then move it into place, and an empty list only deletes any
 * existing file. Loads read Song children by position rather than by name, add only songs whose
 * file still exists, and for the library also require the song to sit under one of the given music
 * folders. Errors are passed to ExceptionHandler.ShowException instead of being thrown to the
 * caller.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary;
using System.Collections.Specialized;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// Some static gateway function for Xml load and save operations
    /// </summary>
    static class MusicPlayerXmlFileOperations
    {
        /// <summary>
        /// Save the full Music Library at the specified path and filename
        /// </summary>
        /// <param name="list">The music library</param>
        /// <param name="path">the Path to the save location</param>
        /// <param name="fileName">The name of the playlist without the .xml suffix</param>
        public static void SaveLibrary(PlayList list, string path, string fileName)
        {
            // Created first so the delete check and the temporary file both have an existing
            // folder.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // An old file is removed here only when the library is empty, so saving an empty library
            // leaves no file at all.
            if (list.SongCount == 0 && File.Exists(Path.Combine(path, fileName)))
                File.Delete(Path.Combine(path, fileName));

            if (list.SongCount > 0)
            {
                try
                {
                    // Writing to a side file and moving it in afterwards keeps the previous
                    // library file in place if an exception stops the write partway.
                    string tempFile = Path.Combine(path, fileName) + ".tmp";
                    XmlWriter wr = XmlWriter.Create(tempFile);
                    if (wr != null)
                    {
                        wr.WriteStartElement("PlayList");
                        // Version 3 tells the loaders that trackNumber, read from version 2 on,
                        // and LastSongPlayed, read from version 3 on, may be present.
                        wr.WriteAttributeString("version", "3");

                        foreach (Song song in list.Songs)
                        {
                            wr.WriteStartElement("Song");
                            // This order must match the positional Read/ReadString pairs in both
                            // loaders, which never check element names.
                            wr.WriteElementString("Title", song.Title);
                            wr.WriteElementString("Artist", song.Artist);
                            wr.WriteElementString("Album", song.Album);
                            wr.WriteElementString("Path", song.Path);
                            wr.WriteElementString("length", song.Length);
                            wr.WriteElementString("trackNumber", song.TrackNumber.ToString());
                            wr.WriteEndElement();
                        }
                        wr.WriteEndElement();
                        wr.Flush();
                        // The writer is closed before the move so the temporary file is no longer
                        // held open.
                        wr.Close();
                        // File.Move will not overwrite an existing target, so the old file is
                        // deleted first.
                        if (File.Exists(Path.Combine(path, fileName)))
                            File.Delete(Path.Combine(path, fileName));
                        File.Move(tempFile, Path.Combine(path, fileName));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }
            }
        }

        /// <summary>
        /// Save a playlist at a specified location with the specified filename
        /// and filetype extension
        /// </summary>
        /// <param name="list">A playlist</param>
        /// <param name="path">Path to the save location</param>
        /// <param name="fileName">The name of the playlist without the .xml suffix</param>
        public static void SaveList(PlayList list, string path, string fileName)
        {
            // Same steps as SaveLibrary, plus a LastSongPlayed element holding the current index
            // and position.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            if (list.SongCount == 0 && File.Exists(Path.Combine(path, fileName)))
                File.Delete(Path.Combine(path, fileName));

            if (list.SongCount > 0)
            {
                try
                {
                    string tempFile = Path.Combine(path, fileName) + ".tmp";
                    XmlWriter wr = XmlWriter.Create(tempFile);
                    if (wr != null)
                    {
                        wr.WriteStartElement("PlayList");
                        wr.WriteAttributeString("version", "3");

                        foreach (Song song in list.Songs)
                        {
                            wr.WriteStartElement("Song");
                            wr.WriteElementString("Title", song.Title);
                            wr.WriteElementString("Artist", song.Artist);
                            wr.WriteElementString("Album", song.Album);
                            wr.WriteElementString("Path", song.Path);
                            wr.WriteElementString("length", song.Length);
                            wr.WriteElementString("trackNumber", song.TrackNumber.ToString());
                            wr.WriteEndElement();
                        }
                        // With Index at -1 no LastSongPlayed is written, and LoadPlayListFromFile
                        // then selects song 0 if it reads any songs.
                        if (list.Index != -1)
                        {
                            wr.WriteStartElement("LastSongPlayed");
                            // The index goes in an attribute and the position in a child element,
                            // which is how LoadPlayListFromFile reads them back.
                            wr.WriteAttributeString("Index", list.Index.ToString());
                            wr.WriteElementString("Position", list.LastSongPos);
                            wr.WriteEndElement();
                        }

                        wr.WriteEndElement();
                        wr.Flush();
                        wr.Close();
                        if (File.Exists(Path.Combine(path, fileName)))
                            File.Delete(Path.Combine(path, fileName));
                        File.Move(tempFile, Path.Combine(path, fileName));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }
            }
        }

        /// <summary>
        /// Load a music library from a specified file
        /// </summary>
        /// <param name="list">Music library</param>
        /// <param name="fileName">Full name with extension and path</param>
        /// <param name="strs">Collection of folders containing music</param>
        public static void LoadListFromFile(ref PlayList list, string fileName, StringCollection strs)
        {
            // A missing file leaves the list exactly as it was passed in.
            if (File.Exists(fileName))
            {
                // For files below version 2 every song keeps -1; from version 2 on int.TryParse
                // sets it, and unparsable text gives 0.
                int trackNumber = -1;
                try
                {
                    XmlReader rd = XmlReader.Create(fileName);
                    // Two reads are expected to reach the PlayList element; if another node is
                    // there instead, HasAttributes is false and version stays 0.
                    rd.Read();      // root element
                    rd.Read();      // block element
                    int version = 0;
                    if (rd.HasAttributes)
                    {
                        try
                        {
                            // The first attribute is taken as the version, since the savers write
                            // only that one; non-numeric text gives 0.
                            int.TryParse(rd.GetAttribute(0), out version);
                        }
                        catch (Exception ex)
                        {
                            // No data
                            ExceptionHandler.ShowException(ex);
                        }
                    }

                    while (rd.Read())
                    {
                        if (rd.IsStartElement())
                        {
                            if (rd.Name.Equals("Song"))
                            {
                                // Each Read followed by ReadString moves to the next child and
                                // takes its text, so Title, Artist, Album, Path and length must
                                // appear in exactly this order.
                                rd.Read();
                                string Title = rd.ReadString();
                                rd.Read();
                                string Artist = rd.ReadString();
                                rd.Read();
                                string Album = rd.ReadString();
                                rd.Read();
                                string path = rd.ReadString();
                                rd.Read();
                                string length = rd.ReadString();
                                // Version 2 and later files carry trackNumber right after length.
                                if (version >= 2)
                                {
                                    try
                                    {
                                        rd.Read();
                                        int.TryParse(rd.ReadString(), out trackNumber);
                                    }
                                    catch (Exception ex)
                                    {
                                        // No data
                                        ExceptionHandler.ShowException(ex);
                                    }
                                 }
                                // Check that file exists
                                if (File.Exists(path) && IsInFolder(path, strs))
                                {
                                    // A song is added only if its file exists and IsInFolder
                                    // matches it; with an empty folder collection no song passes.
                                    list.AddSong(new Song(Title, path, Artist, Album, length, trackNumber));
                                }
                            }
                        }
                    }
                    rd.Close();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }

                // Runs even after a caught error, so whatever songs were read before the failure
                // stay and the first one becomes current.
                if (list.SongCount > 0)
                {
                   list.Index = 0;
                }
            }
        }

        /// <summary>
        /// Load a playlist from a file
        /// </summary>
        /// <param name="list">Playlist</param>
        /// <param name="fileName">Full path and name to the playlist</param>
        public static void LoadPlayListFromFile(ref PlayList list, string fileName)
        {
            // A missing file leaves the list unchanged.
            if (File.Exists(fileName))
            {
                int trackNumber = -1;
                try
                {
                    XmlReader rd = XmlReader.Create(fileName);
                    rd.Read();      // root element
                    rd.Read();      // block element
                    int version = 0;
                    
                    if (rd.HasAttributes)
                    {
                        try
                        {
                            int.TryParse(rd.GetAttribute(0), out version);
                        }
                        catch (Exception e)
                        {
                            // No data
                            ExceptionHandler.ShowException(e);
                        }
                    }

                    while (rd.Read())
                    {
                        if (rd.IsStartElement())
                        {
                            if (rd.Name.Equals("Song"))
                            {
                                rd.Read();
                                string Title = rd.ReadString();
                                rd.Read();
                                string Artist = rd.ReadString();
                                rd.Read();
                                string Album = rd.ReadString();
                                rd.Read();
                                string path = rd.ReadString();
                                rd.Read();
                                string length = rd.ReadString();
                                if (version >= 2)
                                {
                                    try
                                    {
                                        rd.Read();
                                        string trackNumberText = rd.ReadString();
                                        int.TryParse(trackNumberText, out trackNumber);
                                    }
                                    catch(Exception e)
                                    {
                                        // No data
                                        ExceptionHandler.ShowException(e);
                                    }
                                }
                                // Check that file exists
                                if (File.Exists(path))
                                {
                                    // Unlike the library loader there is no folder check, so
                                    // playlist songs can live anywhere that exists on disk.
                                    list.AddSong(new Song(Title, path, Artist, Album, length, trackNumber));
                                }
                            }
                            else if (version >= 3)
                            {
                                // LastSongPlayed is read only from version 3 files; older files
                                // ignore such an element.
                                if (rd.Name.Equals("LastSongPlayed") && rd.HasAttributes)
                                {
                                    try
                                    {
                                        int index = -1;
                                        // A missing Index attribute gives GetAttribute null,
                                        // TryParse then fails and yields 0, so the first song
                                        // becomes current.
                                        int.TryParse(rd.GetAttribute("Index"), out index);
                                        list.Index = index;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionHandler.ShowException(ex);
                                    }
                                    // Steps onto the Position child so ReadString returns the
                                    // saved position text.
                                    rd.Read(); 
                                    list.LastSongPos = rd.ReadString();
                                }
                            }
                        }
                    }
                    rd.Close();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }

                // Only applies when no LastSongPlayed set an index: a file with three songs and
                // Index 2 stays at 2, while one without the element ends at 0.
                if ((list.SongCount > 0) && (list.Index == -1))
                {
                    list.Index = 0;
                }
            }
        }

        /// <summary>
        /// Check if a given path is inside one of the listed folders
        /// </summary>
        /// <param name="path">Path to a song</param>
        /// <param name="strs">Collection of folders containing music</param>
        /// <returns>True if path is inside one of the listed folders</returns>
        private static bool IsInFolder(string path, StringCollection strs)
        {
            // Returns on the first folder that is a string prefix of the song's directory, e.g.
            // C:\Music\Rock matches C:\Music; the comparison is case-sensitive.
            foreach (String str in strs)
            {
                string songDirectory = Path.GetDirectoryName(path);
                if (songDirectory.StartsWith(str))
                {                
                    return true;
                }
            }
            // Also reached at once for an empty collection, so such a library accepts no songs.
            return false;
        }
    }
}
