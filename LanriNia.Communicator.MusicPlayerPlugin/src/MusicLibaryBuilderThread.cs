using System;
using System.Collections.Generic;
using System.Threading;
using LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// A thread that build a music library
    /// </summary>
    class MusicLibaryBuilderThread
    {
        public delegate void LibaryLoaded();

        // Event handler for building completed
        public static event LibaryLoaded Loaded;

        /// <summary>
        /// Controls the thread
        /// </summary>
        private Thread _builderThread;

        /// <summary>
        /// The music library builder
        /// </summary>
        static MusicLibaryBuilder MusicLibaryBuider;

        /// <summary>
        /// Library Flag to abort thread execution
        /// </summary>
        static bool _stop = false;

        /// <summary>
        /// Library Flag to force loading new library
        /// </summary>
        static bool _forced = false;

        #region local lists of songs

        /// <summary>
        /// These fields are static, so every instance shares them and a new instance replaces the
        /// lists of the previous one.
        /// </summary>
        static PlayList _fullList;
        static List<LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary.Artist> _artistList;
        static List<LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary.Album> _albumList;

        #endregion

        /// <summary>
        /// Create a background thread
        /// </summary>
        /// <param name="_med">The music library builder</param>
        public MusicLibaryBuilderThread(MusicLibaryBuilder _med, ref PlayList playList, ref List<MusicLibrary.Album> albumlist, ref List<MusicLibrary.Artist> artistList)
        {
            _fullList = playList;
            _artistList = artistList;
            _albumList = albumlist;

            MusicLibaryBuider = _med;
        }

        /// <summary>
        /// Call Library builder
        /// </summary>
        static private void BuildLibary()
        {
            // _stop is passed by reference so the builder can see Close set it mid-build.
            MusicLibaryBuider.LoadLibary(ref _fullList, ref _stop, ref _albumList, ref _artistList, _forced);

            // Call library loaded event if not aborted
            if (!_stop)
            {
                // Loaded runs on the builder thread, not the UI thread, and needs a subscriber.
                Loaded();
            }
        }

        /// <summary>
        /// Start the thread
        /// </summary>
        /// <param name="forced">forced emptying/reloading of songs</param>
        public void Start(bool forced)
        {
            // Create new thread
            _builderThread = new Thread(new ThreadStart(BuildLibary));
            _builderThread.Name = "Music library Builder Thread";

            // Set forced flag
            _forced = forced;

            // Start the thread
            _builderThread.Start();
        }

        /// <summary>
        /// Close the thread safely and abort if not responding
        /// </summary>
        public void Close()
        {
            // try safe aborting
            if (_builderThread != null && _builderThread.IsAlive)
            {
                try
                {
                    _stop = true;
                    // Waits up to five half-second steps, about 2.5 seconds, before forcing the
                    // thread down.
                    for (int i = 0; _builderThread.IsAlive && i < 5; i++)
                        System.Threading.Thread.Sleep(500);
                    if (_builderThread.IsAlive)
                        _builderThread.Abort();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }
            }

            // The flag is cleared so the next Start is not aborted at once.
            _stop = false;
        }

        
    }
}
