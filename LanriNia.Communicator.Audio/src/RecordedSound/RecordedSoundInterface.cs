/*
 * Speaks text by playing recorded audio files one after another. Play asks SoundLibrarySearch to
 * turn the text into audio items drawn from the user's own recordings and the other libraries,
 * starts the first one on player 0 and stores its index in _wordPosition. Each PlayBackEnded from
 * the wrapper advances to the next item. When no item is left or one fails to start, the position
 * returns to -1 and completion is reported to the base class. SoundLibrary supplies the paths by
 * caching a folder listing keyed by lowercased text taken from file names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Audio.RecordedSound
{
    internal class RecordedSoundInterface : AudioOutputInterface
    {
        /// <summary>
        /// _wordPosition holds this value whenever no sequence is running, and IsPlaying depends
        /// only on it.
        /// </summary>
        private const int NotPlayingPosition = -1;

        private int _wordPosition;
        private List<AudioItem> _listFiles;

        internal RecordedSoundInterface(AudioState audioState, AudioDjWrapper audioDjWrapper, bool isAudibleCue)
            : base(audioState, audioDjWrapper, isAudibleCue)
        {
            _wordPosition = NotPlayingPosition;
            // Every PlayBackEnded from the wrapper advances the sequence, whichever player raised
            // it.
            AudioDjWrapper.PlayBackEnded += OnPlayingStopped;
        }

        internal void Play(string text, bool bWaitUntilFinished)
        {
            _listFiles = new List<AudioItem>();
            SoundLibrary myRecordedSounds = AudioState.MyRecordedSounds;
            List<SoundLibrary> allSoundLibraries = AudioState.SoundLibraryList;

            SoundLibraryCollection soundLibraryCollection = new SoundLibraryCollection(myRecordedSounds, allSoundLibraries);
            // The search fills the list. A failed search or an empty list starts nothing and
            // leaves _wordPosition unchanged.
            bool bOk = SoundLibrarySearch.SearchForSoundFiles(text, soundLibraryCollection, _listFiles);
            if (bOk && _listFiles.Count > 0)
            {
                if (PlayWord(0))
                {
                    _wordPosition = 0;
                    if (bWaitUntilFinished)
                    {
                        // Waits at most 600 x 100 ms = 60 seconds while keeping the UI responsive.
                        // The check covers the whole word sequence.
                        for (int nCount = 0; nCount < 600; nCount++)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                            if (!IsPlaying())
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The first item failed to start, so no sequence runs and no completion is
                    // reported.
                    _wordPosition = NotPlayingPosition;
                }
            }
        }

        internal override bool IsPlaying()
        {
            return !(_wordPosition == NotPlayingPosition);
        }

        /// <summary>
        /// Stops every player of the wrapper, including sounds this class did not start, and ends
        /// the sequence.
        /// </summary>
        internal override void StopPlayback()
        {
            AudioDjWrapper.StopPlayingAllPlayers();
            _wordPosition = NotPlayingPosition;
        }

        internal bool CanPronounceText(string strText)
        {
            // Searches with a list that is then discarded, so only whether the text can be matched
            // is returned.
            var soundLibraryCollection = new SoundLibraryCollection(AudioState.MyRecordedSounds, AudioState.SoundLibraryList);

            var emptyAudioItemList = new List<AudioItem>();
            return SoundLibrarySearch.SearchForSoundFiles(strText, soundLibraryCollection, emptyAudioItemList);

        }

        /// <summary>
        /// The event is ignored unless a sequence is running. With three items, the ends of items 0
        /// and 1 move the position to 1 and then 2; when item 2 ends, PlayWord(3) fails, the
        /// position returns to -1 and completion is reported. A failure to start any item ends the
        /// sequence the same way.
        /// </summary>
        internal void OnPlayingStopped(object sender, EventArgs eventArgs)
        {
            if (_wordPosition >= 0 && _wordPosition < _listFiles.Count)
            {
                if (PlayWord(_wordPosition + 1))
                {
                    _wordPosition++;
                }
                else
                {
                    // Mark the playing as inactive
                    _wordPosition = NotPlayingPosition;
                    OnPlaybackCompleted();
                }
            }
        }

        private void OnPlaybackCompleted()
        {
            // Reports completion to the base class with player index 0, the player the
            // one-argument PlayFromFile uses.
            OnPlaybackCompleted(this, new AudioDjWrapperEventArgs(0));
        }

        /// <summary>
        /// An index outside the list gives false, which is how the end of the sequence is detected.
        /// </summary>
        private bool PlayWord(int wordPos)
        {
            if (wordPos < 0 || wordPos >= _listFiles.Count)
            {
                return false;
            }

            AudioItem item = _listFiles[wordPos];

            bool bIsCSeries = Device.Instance.Type == DeviceType.CSeries;
            // On a C-series device during a call, only audible cues may play. Any other item fails
            // to start here, which ends the sequence.
            if (bIsCSeries && OnThePhone && !IsAudibleCue)
            {
                return false;
            }

            return AudioDjWrapper.PlayFromFile(item.Path);
        }

    }

    /// <summary>
    /// Holds all sound libraries needed for word to audio mapping
    /// </summary>
    internal class SoundLibraryCollection
    {
        private readonly SoundLibrary _myRecordedSounds;
        private readonly List<SoundLibrary> _soundLibraries;

        /// <summary>
        /// Keeps the given references as they are; the list is not copied.
        /// </summary>
        internal SoundLibraryCollection(SoundLibrary myRecordedSounds, List<SoundLibrary> soundLibraries)
        {
            _myRecordedSounds = myRecordedSounds;
            _soundLibraries = soundLibraries;
        }

        internal SoundLibrary MyRecordedSounds
        {
            get { return _myRecordedSounds; }
        }

        internal List<SoundLibrary> SoundLibraryList
        {
            get { return _soundLibraries; }
        }
    }

    /// <summary>
    /// Holds library of wavMedia files that could associated with text
    /// </summary>
    internal class SoundLibrary
    {
        private readonly string _name;
        private readonly string _path;
        private Dictionary<string, string> _filesInLibrary;

        internal SoundLibrary(string name, string path)
        {
            _name = name;
            _path = path;
            _filesInLibrary = null;
        }

        internal string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Loads the folder listing on first use. Keys are stored lowercased, so the text must
        /// already be lowercase to match, and an empty string is returned when nothing matches.
        /// </summary>
        internal virtual string GetSoundPath(string text)
        {
            if (_filesInLibrary == null)
            {
                ReloadCache();
            }

            if (_filesInLibrary != null && _filesInLibrary.ContainsKey(text))
            {
                return _filesInLibrary[text];
            }

            return "";
        }

        internal void ReloadCache()
        {

            // The new empty dictionary is set before the folder is read. After a read failure,
            // lookups find nothing, and GetSoundPath does not retry because the cache is no longer
            // null.
            _filesInLibrary = new Dictionary<string, string>();

            string[] files;
            try
            {
                files = System.IO.Directory.GetFiles(_path);
            }
            catch (Exception e)
            {
                Logger.Instance.Error("SoundLibrary: Reload cache exception: " + e);
                return;
            }


            foreach (string file in files)
            {
                // The extension comparison is case-insensitive, so ".WAV" files are included.
                if (string.Equals(System.IO.Path.GetExtension(file), ".wav", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(System.IO.Path.GetExtension(file), ".mp3", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(System.IO.Path.GetExtension(file), ".wma", StringComparison.OrdinalIgnoreCase))
                {
                    string text = SoundLibraryUtils.GetTextFromFileName(System.IO.Path.GetFileNameWithoutExtension(file));
                    text = SoundLibraryUtils.RemoveConsecutiveSpaces(text);
                    // Files whose derived text comes back null are skipped.
                    if (text != null)
                    {
                        text = text.ToLower();
                        // When two files give the same text, the one listed later replaces the
                        // earlier one.
                        if (_filesInLibrary.ContainsKey(text))
                        {
                            _filesInLibrary[text] = file;
                        }
                        else
                        {
                            _filesInLibrary.Add(text, file);
                        }
                    }
                }
            }
        }
    }
}
