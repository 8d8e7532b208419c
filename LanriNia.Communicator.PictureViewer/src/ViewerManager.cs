/*
 * Keeps an ordered list of pictures for the viewer and a current index into it, moving that index
 * on request or on each timer tick during a slideshow. Move wraps at both ends, stops the timer
 * while it changes the index, starts it again if it was running, then raises OnPlayNextFrame.
 * SetDelay, SlowDown and SpeedUp keep the timer delay between MinDelay and MaxDelay. GetCurrent
 * first asks the library to load if it is ready but not loaded, then returns the picture at the
 * current index or null.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Forms;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer
{
    public enum ViewerMoveOptions
    {
        toTop,
        toBottom,
        next,
        previous
    }

    /// <summary>
    /// Class defines some basic functionality to move or play pictures on viewer window
    /// </summary>
    public class ViewerManager
    {
        /// <summary>
        /// Bounds in milliseconds for the slideshow delay; SetDelay ignores values outside them,
        /// while SlowDown and SpeedUp clamp to them.
        /// </summary>
        public const int MinDelay = 1000;
        public const int MaxDelay = 20000;

        #region FIELDS

        private bool _isPlaying;
        /// <summary>
        /// Set while OnPlayNextFrame is being raised, so a handler that causes another move does
        /// not raise the event again recursively.
        /// </summary>
        private bool _lock;
        /// <summary>
        /// -1 means no current picture; Add moves it to 0 when the first picture arrives and Clear
        /// restores -1.
        /// </summary>
        private int _currentIndex = -1;
        private List<Picture> _pictures = new List<Picture>();
        private Forms.Timer _timer = new Forms.Timer();
        private Library _library;
        private string _lastParrentID = "";

        #endregion

        #region EVENTS

        public event OnViewerChangedEventHandler OnPlayNextFrame;

        #endregion

        #region PROPERTIES

        public string LastParrentID
        {
            get { return _lastParrentID; }
            set { _lastParrentID = value; }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewerManager(Library pictureLibrary)
        {
            _timer.OnTick += _timer_OnTick;
            // Default slideshow delay of 3000 ms, inside the MinDelay to MaxDelay range.
            _timer.Delay = 3000;
            _library = pictureLibrary;
        }

        /// <summary>
        /// Each tick raises OnPlayNextFrame twice: once from Move with refreshAfter false, then
        /// here with true.
        /// </summary>
        private void _timer_OnTick(object sender, EventArgs e)
        {
            Move(ViewerMoveOptions.next);
            FireOnPlayNext(true);
        }

        public void Clear()
        {
            _pictures.Clear();
            _currentIndex = -1;
        }

        public void Move(ViewerMoveOptions where)
        {
            // With no pictures every move does nothing, and no event is raised.
            if (_pictures.Count <= 0)
            {
                return;
            }

            // Remembered so that playback is resumed after the move only if it was running before
            // it.
            bool wasPlaying = _isPlaying;

            if (_isPlaying)
            {
                Stop();
            }


            switch (where)
            {
                case (ViewerMoveOptions.toTop):
                    {
                        _currentIndex = 0;
                        break;
                    }
                case (ViewerMoveOptions.toBottom):
                    {
                        _currentIndex = _pictures.Count - 1;
                        break;
                    }
                case (ViewerMoveOptions.next):
                    {
                        // next wraps from the last picture to the first; e.g. with 3 pictures
                        // index 2 goes to 0.
                        if ((_currentIndex + 1) < _pictures.Count)
                        {
                            _currentIndex++;
                        }
                        else
                        {
                            _currentIndex = 0;
                        }
                        break;
                    }
                case (ViewerMoveOptions.previous):
                    {
                        // previous wraps the other way; an index of -1 (no current) also goes to
                        // the last picture.
                        if (_currentIndex > 0)
                        {
                            _currentIndex--;
                        }
                        else
                        {
                            _currentIndex = _pictures.Count - 1;
                        }
                        break;
                    }
            }

            if (wasPlaying)
            {
                PlayOrPause();
            }

            FireOnPlayNext(false);
        }

        public void FireOnPlayNext(bool refreshAfter)
        {
            // Calls made by a handler while the event is still running are dropped, not queued.
            if (!_lock)
            {
                _lock = true;
                EventHelper.Fire(OnPlayNextFrame, this, new OnViewerChangedEventArgs(refreshAfter));
                _lock = false;
            }
        }

        public void Add(Picture toAdd)
        {
            _pictures.Add(toAdd);
            // The first picture added becomes current; later additions leave the index alone.
            if (_currentIndex == -1)
            {
                _currentIndex = 0;
            }
        }

        public Picture GetCurrent()
        {
            // May start a library load; the lookup below runs whatever it returns.
            CheckLibrary();
            if (_pictures.Count > 0 && _currentIndex >= 0 && _currentIndex < _pictures.Count)
            {
                return _pictures[_currentIndex];
            }
            else
            {
                return null;
            }
        }

        public void SetSpecific(int index)
        {
            // Acts only when there are pictures and a valid current index; setting the same index
            // again raises no event.
            if (_pictures.Count > 0 && _currentIndex >= 0 && _currentIndex < _pictures.Count)
            {
                if (index == _currentIndex)
                {
                    return;
                }
                _currentIndex = index;
                FireOnPlayNext(false);
            }
        }

        /// <summary>
        /// Toggles playback; starting needs at least one picture, stopping does not.
        /// </summary>
        public void PlayOrPause()
        {
            if (_isPlaying)
            {
                _timer.Stop();
                _isPlaying = false;
                return;
            }
            if (_pictures.Count > 0)
            {
                _timer.Start();
                _isPlaying = true;
            }
        }

        public void Stop()
        {
            if (_isPlaying)
            {
                _timer.Stop();
                _isPlaying = false;
            }
        }

        public void SetDelay(int milis)
        {
            // Out-of-range values are ignored and the delay stays as it was.
            if (milis >= MinDelay && milis <= MaxDelay)
            {
                _timer.Delay = milis;
            }
        }

        /// <summary>
        /// Increases timer interval by milis
        /// </summary>
        /// <param name="millis"></param>
        public void SlowDown(int millis)
        {
            // The timer is stopped while the delay changes and started again only if it was
            // running.
            bool wasPlaying = _isPlaying;
            if (_isPlaying)
            {
                PlayOrPause();
            }

            // e.g. delay 19000 plus 2000 would be 21000, so it becomes MaxDelay 20000.
            if ((_timer.Delay + millis) <= MaxDelay)
            {
                _timer.Delay = _timer.Delay + millis;
            }
            else
            {
                _timer.Delay = MaxDelay;
            }

            if (wasPlaying)
            {
                PlayOrPause();
            }
        }

        /// <summary>
        /// Decreases timer interval by milis
        /// </summary>
        /// <param name="milis"></param>
        public void SpeedUp(int milis)
        {
            bool wasPlaying = _isPlaying;
            if (_isPlaying)
            {
                PlayOrPause();
            }

            // e.g. delay 2000 minus 1500 would be 500, so it becomes MinDelay 1000.
            if ((_timer.Delay - milis) >= MinDelay)
            {
                _timer.Delay = _timer.Delay - milis;
            }
            else
            {
                _timer.Delay = MinDelay;
            }

            if (wasPlaying)
            {
                PlayOrPause();
            }
        }

        internal void Play()
        {
            // Stopping first makes the following PlayOrPause start playback instead of toggling it
            // off; with no pictures nothing plays.
            Stop();
            PlayOrPause();
        }

        /// <summary>
        /// Returns true only when there is a current picture and its description actually changed;
        /// GetCurrent may also trigger a library load.
        /// </summary>
        internal bool AddDescription(string desc)
        {
            Picture current = GetCurrent();
            if (current != null && current.Description != desc)
            {
                current.Description = desc;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts a library load when the library is ready but not loaded and returns false in that
        /// case; otherwise returns true.
        /// </summary>
        private bool CheckLibrary()
        {
            if (_library.Ready && !_library.Loaded)
            {
                _library.Load(false);
                return false;
            }
            return true;
        }
    }
}
