using System;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// wmp event
    /// </summary>
    public delegate void SongLoaded();

    /// <summary>
    /// Different commands for music player.
    /// </summary>
    public enum ControlCommand
    {
        Play,
        Stop,
        Pause,
        Next,
        Prev,
    }

    /// <summary>
    /// Display states.
    /// </summary>
    public enum DisplayState
    {
        Artist,
        Album,
        Song
    }

    /// <summary>
    /// Music lib info commands.
    /// </summary>
    public enum MusicLibInfoCommand
    {
        ShowArtist,
        ShowAlbum,
        ShowSongs
    }

    /// <summary>
    /// Picture path.
    /// </summary>
    public enum GetPicturePathType
    {
        Album,
        Artist,
        Songs
    }
    
    /// <summary>
    /// Interface that the audio players should derive from.
    /// </summary>
    interface IAudioPlayerInterface
    {
        /// <summary>
        /// On song loaded event.
        /// </summary>
        event SongLoaded Loaded;

        /// <summary>
        /// Play.
        /// </summary>
        void Play();
        
        /// <summary>
        /// Stop.
        /// </summary>
        void Stop();
       
        /// <summary>
        /// Pause.
        /// </summary>
        void Pause();
        
        /// <summary>
        /// Next.
        /// </summary>
        void Next();
        
        /// <summary>
        /// Previous.
        /// </summary>
        void Prev();
        
        /// <summary>
        /// Increase volume.
        /// </summary>
        /// <param name="vol">Volume increase.</param>
        void VolumeUp(int vol);

        /// <summary>
        /// Decrease volume.
        /// </summary>
        /// <param name="vol">Volume decrease.</param>
        void VolumeDown(int vol);

        /// <summary>
        /// Sets a fixed volume.
        /// </summary>
        /// <param name="vol">Volume.</param>
        void SetFixedVolume(int vol);

        /// <summary>
        /// Mutes the player.
        /// </summary>
        void Mute();

        /// <summary>
        /// Gets volume as a string.
        /// </summary>
        /// <returns></returns>
        string GetVolume();

        /// <summary>
        /// Gets volume as an int.
        /// </summary>
        /// <returns></returns>
        int GetVolumeInt();

        /// <summary>
        /// Unloads the song.
        /// </summary>
        void unLoadSong();

        /// <summary>
        /// Play song at index.
        /// </summary>
        /// <param name="i">Index of song.</param>
        void PlayAtIndex(int i);

        /// <summary>
        /// Loads song.
        /// </summary>
        /// <param name="i">Index.</param>
        /// <param name="pos">Position in song.</param>
        void LoadSong(int i, string pos);

        /// <summary>
        /// Gets position in song.
        /// </summary>
        /// <returns>Position in song.</returns>
        string GetSongCurrentPosition();
        
        /// <summary>
        /// Checks whether the player is initialized.
        /// </summary>
        /// <returns>True if initialized.</returns>
        bool IsInitialized();

        /// <summary>
        /// Stops and releases the player.
        /// </summary>
        void Close();
    }
}
