/*
 * Drives one AudioDjStudio player, always player 0, from a shared playlist: transport calls take
 * song paths from the playlist and load, play, pause, resume or seek them, while volume and mute
 * state are kept here and pushed to the player. The user control, the AudioDjWrapper and the
 * output-device hookups are created lazily by the first call that needs them, since every such
 * method checks _initialized first. The output device handler can reset the player, and the
 * wrapper's IncomingReset and PlayerReset events come before and after it, so song, position and
 * play state are captured and then restored. Close unhooks all of this and drops the player and
 * playlist.
 */
using System;
using AudioDjStudio;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Audio.PlayFile;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public class AudioDjPlayer : IAudioPlayerInterface
    {
        public event SongLoaded Loaded;
        private AudioDJPlayerUserControl _audioUserControl;
        private AudioDjStudio.AudioDjStudio _audioPlayer;
        /// <summary>
        /// Set by Pause and cleared by Stop and by a resume. Play resumes when it is set and
        /// reloads the current song from the start when it is not, and Next and Prev pause a new
        /// song again while it is set.
        /// </summary>
        private bool _paused = false;
        private MusicLibrary.PlayList _playList;
        /// <summary>
        /// Kept in 0 to 100 by the volume methods: VolumeUp clamps at 100, VolumeDown clamps at 0,
        /// and SetFixedVolume ignores values outside the range. It is 0 while muted and is
        /// reapplied by SongLoaded.
        /// </summary>
        private int _volume = 50;
        private bool _muted = false;
        /// <summary>
        /// Volume saved by Mute and brought back by the next Mute or by VolumeDown.
        /// </summary>
        private int _oldVolume = 0;
        private bool _initialized;
        private AudioDjWrapper _mediaPlayer;
        /// <summary>
        /// Snapshot written by MediaPlayerIncomingReset and read by MediaPlayerPlayerReset, which
        /// sets the status to playerClosed once it has restored the song, so the same snapshot is
        /// not restored twice.
        /// </summary>
        private AudioDjStudio.enumPlayerStatus _playerPreResetStatus;
        private string _playerPreResetSong;
        /// <summary>
        /// -1 marks that no position was captured before the last reset.
        /// </summary>
        private int _playerPreResetPosition = -1;



        public AudioDjPlayer(ref MusicLibrary.PlayList playList)
        {
            _playList = playList;
        }

        public bool IsInitialized()
        {
            return _initialized;
        }

        /// <summary>
        /// Builds the user control and takes its Audio player. Only when that player is non-null
        /// does it initialise the sound system, create the wrapper, hook its reset events, apply
        /// the saved media output device and subscribe to device changes. The control's events are
        /// hooked and _initialized is set in either case, so this runs once per instance.
        /// </summary>
        private void InitAudioPlayer()
        {
            _audioUserControl = new AudioDJPlayerUserControl();

            _audioPlayer = _audioUserControl.Audio;

            if (_audioPlayer != null)
            {
                _audioPlayer.InitSoundSystem(1, 0, 0, 0, 0);
                _audioPlayer.ScaleUnits = enumScaleUnits.subunitPercentAbsolute;

                this._mediaPlayer = new AudioDjWrapper(this._audioPlayer, AudioHandlerSingleton.Instance.OutputDeviceHandler);
                this._mediaPlayer.IncomingReset += new Action(MediaPlayerIncomingReset);
                this._mediaPlayer.PlayerReset += new EventHandler(MediaPlayerPlayerReset);

                OutputDevice device = AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.GetOutputDevice(SoundType.MediaSound);
                // With no saved media device, no device is applied here.
                if (device != null)
                {
                    this._mediaPlayer.SetOutputDeviceFromSettings(device.Type, device.SystemDeviceId, device.Balance);
                }

                // Registering lets the device handler reset this player until Close.
                // MediaPlayerIncomingReset and MediaPlayerPlayerReset handle the before and after
                // sides.
                AudioHandlerSingleton.Instance.OutputDeviceHandler.AddDependentAudioDjWrapper(this._mediaPlayer);
                AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.SelectedOutputDeviceChanged += new EventHandler<SelectedOutputDeviceChangedEventArgs>(this.Instance_OnOutputDeviceSettingChanged);
            }

            // The control's next event advances the playlist through Next, and its loaded event
            // runs SongLoaded.
            _audioUserControl.next += new AudioDJPlayerUserControl.SongNext(this.Next);
            _audioUserControl.loaded += new AudioDJPlayerUserControl.SongLoaded(this.SongLoaded);
            _initialized = true;
        }

        /// <summary>
        /// Runs before the device handler resets the player. Only a playing or paused player is
        /// captured, with its status, its position from GetCurrentPos and the playlist's current
        /// song path. Otherwise the position becomes -1 and the status field is left as it is.
        /// </summary>
        private void MediaPlayerIncomingReset()
        {
            AudioDjStudio.enumPlayerStatus status = this._audioPlayer.GetPlayerStatus(0);
            if (status == AudioDjStudio.enumPlayerStatus.playerPlaying || status == AudioDjStudio.enumPlayerStatus.playerPaused)
            {
                this._playerPreResetStatus = status;
                this._playerPreResetPosition = _audioPlayer.GetCurrentPos(0);
                this._playerPreResetSong = this._playList.CurrentSongPath();
            }
            else
            {
                this._playerPreResetPosition = -1;
            }
        }

        /// <summary>
        /// Only a change of the MediaSound device is acted on, and it is applied to player 0
        /// through the output device handler; the device type and id go by ref to match that
        /// method's signature.
        /// </summary>
        private void Instance_OnOutputDeviceSettingChanged(object sender, SelectedOutputDeviceChangedEventArgs args)
        {
            if (args.ChangedSoundType == SoundType.MediaSound)
            {
                AudioDjPlayerSet audioDjPlayerSet = new AudioDjPlayerSet(AudioDjPlayers.Player0);
                AudioHandlerSingleton.Instance.OutputDeviceHandler.SetOutputDevice(ref args.SelectedDevice.Type, ref args.SelectedDevice.SystemDeviceId, args.SelectedDevice.Balance, this._audioPlayer, audioDjPlayerSet);
            }
        }

        /// <summary>
        /// Runs after the reset. ResetControl gets the same arguments InitAudioPlayer gave
        /// InitSoundSystem, and the scale units and saved media device are set again after it. A
        /// captured playing or paused song is reloaded and sought to its position; only a playing
        /// one is started again, so a paused one stays loaded at that point. Example: playing at
        /// position 42000 leads to LoadSound, SeekSound(0, 42000), then PlaySound.
        /// </summary>
        private void MediaPlayerPlayerReset(object sender, EventArgs e)
        {
            this._audioPlayer.ResetControl(1, 0, 0, 0, 0);
            this._audioPlayer.ScaleUnits = enumScaleUnits.subunitPercentAbsolute;

            OutputDevice device = AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.GetOutputDevice(SoundType.MediaSound);
            if (device != null)
            {
                this._mediaPlayer.SetOutputDeviceFromSettings(device.Type, device.SystemDeviceId, device.Balance);
            }

            if (this._playerPreResetStatus == enumPlayerStatus.playerPlaying || this._playerPreResetStatus == enumPlayerStatus.playerPaused)
            {
                this._audioPlayer.LoadSound(0, this._playerPreResetSong);
                this._audioPlayer.SeekSound(0, (uint)this._playerPreResetPosition);

                if (this._playerPreResetStatus == enumPlayerStatus.playerPlaying)
                {
                    this._audioPlayer.PlaySound(0);
                }
                this._playerPreResetStatus = enumPlayerStatus.playerClosed;
            }
        }

        /// <summary>
        /// With an empty playlist nothing happens. If not paused, the playlist's current song is
        /// loaded afresh and played from the start; if paused, the loaded song resumes where it
        /// stopped and the pause flag clears.
        /// </summary>
        public void Play()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (!this._playList.IsEmpty())
            {
                if (!_paused)
                {
                    _audioPlayer.LoadSound(0, _playList.CurrentSongPath());
                    _audioPlayer.PlaySound(0);
                }
                else
                {
                    _audioPlayer.ResumeSound(0);
                    _paused = false;
                }
            }
        }

        public void Stop()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            _audioPlayer.StopSound(0);
            _paused = false;
        }

        /// <summary>
        /// Sets _paused even when nothing is playing, so the next Play calls ResumeSound instead of
        /// loading the song.
        /// </summary>
        public void Pause()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            _audioPlayer.PauseSound(0);
            _paused = true;
        }

        /// <summary>
        /// Advances the playlist and plays the new song. When paused, PlaySound is followed at once
        /// by PauseSound, so the player stays paused on the new track and a later Play resumes it.
        /// </summary>
        public void Next()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (!this._playList.IsEmpty())
            {
                _audioPlayer.LoadSound(0, _playList.NextSongPath());
                _audioPlayer.PlaySound(0);
                if (_paused)
                {
                    _audioPlayer.PauseSound(0);
                }
            }
        }

        /// <summary>
        /// Works like Next but moves the playlist back one song.
        /// </summary>
        public void Prev()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if ((_playList != null) && (!_playList.IsEmpty()))
            {
                _audioPlayer.LoadSound(0, _playList.PrevSongPath());
                _audioPlayer.PlaySound(0);
                if (_paused)
                {
                    _audioPlayer.PauseSound(0);
                }
            }
        }

        public string GetSongCurrentPosition()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            return _audioPlayer.GetCurrentPosString(0, false, false);
        }

        /// <summary>
        /// Turns a colon-separated position into seconds, multiplies by 1000 for SeekSound, and
        /// shows the player's LastError in a dialog if the seek does not return errNone. Example:
        /// "2:30" gives 150 seconds and SeekSound(0, 150000).
        /// </summary>
        void SetSongCurrentPosition(string pos)
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            float seconds = ConvertStringPosToSeconds(pos);
            enumErrorCodes err = _audioPlayer.SeekSound(0, (uint)(seconds * 1000));
            if (err != enumErrorCodes.errNone)
            {
                ExceptionHandler.ShowErrorDialog(_audioPlayer.LastError.ToString());
            }
        }

        /// <summary>
        /// Each part is weighted by 60 raised to its distance from the end, so the last part counts
        /// as seconds, the one before as minutes, and so on. Example: "1:02:03" gives 1*3600 + 2*60
        /// + 3 = 3723. A part that does not parse leaves temp at 0 and adds nothing, so "2:xx"
        /// gives 120.
        /// </summary>
        float ConvertStringPosToSeconds(string toConvert)
        {
            char[] seperator = new char[1];
            seperator[0] = ':';
            string[] toSum = toConvert.Split(seperator);

            float sum = 0.0f;

            for (int i = 0; i < toSum.Length; ++i)
            {
                try
                {
                    float temp;
                    Single.TryParse(toSum[i], out temp);
                    sum += (float)(temp * Math.Pow(60, (toSum.Length - i - 1)));
                }
                catch (Exception e)
                {
                    ExceptionHandler.ShowException(e);
                }
            }

            return sum;
        }

        /// <summary>
        /// Handler for the control's loaded event. It raises Loaded for listeners, then sets the
        /// stored volume on player 0, so each newly loaded song plays at the level kept here.
        /// </summary>
        void SongLoaded()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            
            Loaded();

            _audioPlayer.SetPlayerVolume(0, (short)_volume);
        }

        /// <summary>
        /// Indexes at or beyond SongCount are ignored. The pause flag is neither read nor changed
        /// here.
        /// </summary>
        public void PlayAtIndex(int i)
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (i < _playList.SongCount)
            {
                _audioPlayer.LoadSound(0, _playList.SongPathAtIndex(i));
                _audioPlayer.PlaySound(0);
            }
        }

        /// <summary>
        /// Loads without playing; the overload below builds on it.
        /// </summary>
        void LoadSong(int i)
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (i < _playList.SongCount)
            {
                _audioPlayer.LoadSound(0, _playList.SongPathAtIndex(i));
            }
        }

        /// <summary>
        /// Loads song i, seeks to pos, then pauses. That sets _paused, so the next Play resumes
        /// from pos instead of reloading from the start.
        /// </summary>
        public void LoadSong(int i, string pos)
        {
            LoadSong(i);
            SetSongCurrentPosition(pos);
            Pause();
        }

        public void unLoadSong()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            _audioPlayer.CloseSound(0);
        }

        /// <summary>
        /// Adds vol while the result stays at or under 100, otherwise clamps to 100. Example: 95
        /// plus 10 fails 95 &lt;= 90 and gives 100. While muted _volume is 0, so raising starts
        /// from 0 and clears the mute without using _oldVolume.
        /// </summary>
        public void VolumeUp(int vol)
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (_volume <= 100 - vol)
            {
                _volume += vol;
                _audioPlayer.SetPlayerVolume(0, (short)_volume);
                _muted = false;
            }
            else
            {
                _volume = 100;
                _audioPlayer.SetPlayerVolume(0, (short)_volume);
                _muted = false;
            }

        }

        /// <summary>
        /// When muted, it starts from the saved _oldVolume instead of 0. So after muting at 40,
        /// VolumeDown(10) gives 30 and unmutes. Results below 0 are clamped to 0.
        /// </summary>
        public void VolumeDown(int vol)
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (_muted)
            {
                _volume = _oldVolume;
            }

            if (_volume >= vol)
            {
                _volume -= vol;
                _audioPlayer.SetPlayerVolume(0, (short)_volume);
                _muted = false;
            }
            else
            {
                _volume = 0;
                _audioPlayer.SetPlayerVolume(0, (short)_volume);
                _muted = false;
            }
        }

        /// <summary>
        /// Values outside 0 to 100 are ignored and leave the mute state as it is.
        /// </summary>
        public void SetFixedVolume(int vol)
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if ((vol >= 0) && (vol <= 100))
            {
                _volume = vol;
                _audioPlayer.SetPlayerVolume(0, (short)_volume);
                _muted = false;
            }
        }

        /// <summary>
        /// Toggles the mute. Muting saves _volume in _oldVolume and sets both the player and
        /// _volume to 0; unmuting puts _oldVolume back on both.
        /// </summary>
        public void Mute()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (_muted)
            {
                _audioPlayer.SetPlayerVolume(0, (short)_oldVolume);
                _volume = _oldVolume;
                _muted = false;
            }
            else
            {
                _audioPlayer.SetPlayerVolume(0, (short)0);
                _oldVolume = _volume;
                _volume = 0;
                _muted = true;
            }
        }

        public int GetVolumeInt()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (_muted)
            {
                return 0;
            }
            else
            {
                return _volume;
            }
        }

        public String GetVolume()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (_muted)
            {
                return Properties.MusicPlayerResources.Mute;
            }
            else
            {
                return Properties.MusicPlayerResources.Volume + ": " + _volume + "%";
            }
        }

        /// <summary>
        /// Creates the player first if it was never used, then stops it, takes it off the output
        /// device handler and drops it. With _playList null, the instance cannot play again.
        /// </summary>
        public void Close()
        {
            if (_initialized == false)
            {
                InitAudioPlayer();
            }
            if (_audioPlayer != null)
            {
                if (this._mediaPlayer != null)
                {
                    // A new delegate for the same method and target compares equal, so these lines
                    // remove the handlers added in InitAudioPlayer.
                    this._mediaPlayer.IncomingReset -= new Action(MediaPlayerIncomingReset);
                    this._mediaPlayer.PlayerReset -= new EventHandler(MediaPlayerPlayerReset);
                    AudioHandlerSingleton.Instance.OutputDeviceHandler.RemoveDependentAudioDjWrapper(this._mediaPlayer);
                }
                AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.SelectedOutputDeviceChanged -= new EventHandler<SelectedOutputDeviceChangedEventArgs>(this.Instance_OnOutputDeviceSettingChanged);
                _audioPlayer.StopSound(0);
                _audioPlayer = null;
            }
            if (_audioUserControl != null)
            {
                _audioUserControl = null;
            }
            _playList = null;
        }
    }
}
