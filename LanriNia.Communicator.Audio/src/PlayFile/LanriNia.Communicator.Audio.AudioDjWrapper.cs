/*
 * Wraps an AudioDjStudio engine that plays sounds on numbered players, plus a second engine used
 * only to load files for their duration, so probing a file never replaces what a playing player
 * has loaded. The internal constructor sets up the players, subscribes to the engine's done and
 * stopped events and turns them into PlayBackEnded, and creates a stream mixer. SetOutputDevice
 * fills that mixer with players 0 to 3 when the balance is not Center. After
 * PrepareForCSeriesPhone marks the last player as the phone player, the indexed play and stop
 * methods refuse it, and streamed buffers go both to player 0 and to that player while IsOnPhone
 * is set. Device choice is kept as preferred values, set only from settings, and current values,
 * which the OutputDeviceHandler may rewrite.
 */
using System;
using System.Windows.Forms;
using AudioDjStudio;
using LanriNia.Communicator.Audio.AudioLogging;

namespace LanriNia.Communicator.Audio.PlayFile
{
    public class AudioDjWrapper : IAudioBufferPlayer
    {
        /// <summary>
        /// Speaker value that PrepareForCSeriesPhone assigns to the phone player.
        /// </summary>
        private const enumSpeakers PhoneOutputSpeaker = (enumSpeakers)6;

        /// <summary>
        /// Number of engine players; the last index, _playerCount - 1, is the one used as the phone
        /// player. It stays 1 when the public constructor is used.
        /// </summary>
        private readonly short _playerCount = 1;
        private OutputDeviceType _currentDeviceType = OutputDeviceType.Default;
        private string _currentDeviceId = string.Empty;
        /// <summary>
        /// The preferred fields change only in SetOutputDeviceFromSettings. The current fields also
        /// change in SetOutputDevice, where the handler receives them by ref and may overwrite
        /// them.
        /// </summary>
        private OutputDeviceType _preferredDeviceType = OutputDeviceType.Default;
        private string _preferredDeviceId = string.Empty;
        private OutputDeviceBalance _balance = OutputDeviceBalance.Center;

        private readonly OutputDeviceHandler _outputDeviceHandler;
        private bool _isOnPhone;

        private readonly AudioDjStudio.AudioDjStudio _audioDjStudioForPlaying;
        private readonly AudioDjStudio.AudioDjStudio _audioDjStudioForAudioInfo;
        /// <summary>
        /// Flag of the player reserved for the phone, set by PrepareForCSeriesPhone. Indexed play
        /// and stop refuse that player, and SetOutputDevice leaves it out of the routed players and
        /// out of the mono mixer.
        /// </summary>
        private AudioDjPlayers _phonePlayer;
        /// <summary>
        /// Mixer stream created together with the engine; _monoActive tells whether players 0 to 3
        /// are currently added to it.
        /// </summary>
        private short _monoPlayerId;
        private bool _monoActive;

        /// <summary>
        /// Uses an engine the caller created, so no sound-system init, event subscription, mixer
        /// creation or registration with the handler happens here. As a result _playerCount stays 1
        /// and _monoPlayerId stays 0.
        /// </summary>
        public AudioDjWrapper(AudioDjStudio.AudioDjStudio audioDjStudio, OutputDeviceHandler outputDeviceHandler)
        {
            _audioDjStudioForPlaying = audioDjStudio;
            _outputDeviceHandler = outputDeviceHandler;
            _audioDjStudioForAudioInfo = CreateAudioInfoEngine();
        }

        internal AudioDjWrapper(OutputDeviceHandler outputDeviceHandler, short playerCount)
        {
            AudioDjStudioControl audioDjStudioControl = new AudioDjStudioControl();
            _audioDjStudioForPlaying = audioDjStudioControl.Audio;
            _audioDjStudioForAudioInfo = CreateAudioInfoEngine();
            _outputDeviceHandler = outputDeviceHandler;

            _playerCount = playerCount;

            if (_audioDjStudioForPlaying != null)
            {
                // ResetAudioPlayer later reinitialises the engine with this same player count.
                _audioDjStudioForPlaying.InitSoundSystem(_playerCount, 0, 0, 0, 0);
                _audioDjStudioForPlaying.ScaleUnits = enumScaleUnits.SCALE_LOG;
                // Both engine events go to handlers that close the ended player and raise
                // PlayBackEnded.
                _audioDjStudioForPlaying.SoundDone += OnSoundDone;
                _audioDjStudioForPlaying.SoundStopped += OnSoundStopped;
                _monoPlayerId = _audioDjStudioForPlaying.StreamMixerCreate((short)0, 44100, (short)1);
            }

            // Runs after the engine and mixer exist, so the handler receives a wrapper that is
            // already set up.
            _outputDeviceHandler.AddDependentAudioDjWrapper(this);
        }

        /// <summary>
        /// The engine that durations are read with, set up for both constructors.
        /// </summary>
        private static AudioDjStudio.AudioDjStudio CreateAudioInfoEngine()
        {
            // A separate engine with a single player; both GetDuration overloads always load into
            // its player 0.
            AudioDjStudio.AudioDjStudio audioDjStudioForAudioInfo = new AudioDjStudioControl().Audio;
            if (audioDjStudioForAudioInfo != null)
            {
                audioDjStudioForAudioInfo.InitSoundSystem(1, 0, 0, 0, 0);
                audioDjStudioForAudioInfo.ScaleUnits = enumScaleUnits.SCALE_LOG;
            }
            return audioDjStudioForAudioInfo;
        }

        public event Action IncomingReset;
        public event EventHandler PlayerReset;

        public bool IsOnPhone
        {
            set
            {
                _isOnPhone = value;
            }
            get
            {
                return _isOnPhone;
            }
        }

        public AudioDjStudio.AudioDjStudio AudioPlayer
        {
            get
            {
                return _audioDjStudioForPlaying;
            }
        }

        public string CurrentDeviceId
        {
            get
            {
                return _currentDeviceId;
            }
        }

        public string CurrentDeviceName
        {
            get
            {
                return _outputDeviceHandler.GetOutputDeviceName(_currentDeviceId);
            }
        }

        public string PreferredDeviceName
        {
            get
            {
                return _outputDeviceHandler.GetOutputDeviceName(_preferredDeviceId);
            }
        }

        internal OutputDeviceType CurrentDeviceType
        {
            get
            {
                return _currentDeviceType;
            }
        }

        internal OutputDeviceType PreferredDeviceType
        {
            get
            {
                return _preferredDeviceType;
            }
        }

        internal string PreferredDeviceId
        {
            get
            {
                return _preferredDeviceId;
            }
        }

        internal OutputDeviceBalance Balance
        {
            get
            {
                return _balance;
            }
        }

        /// <summary>
        /// Reports only player 0, which is the player used by the one-argument play methods and by
        /// the streamed buffers.
        /// </summary>
        public bool IsPlaying()
        {
            return IsPlaying(0);
        }

        /// <summary>
        /// Unlike StopPlaying, this has no phone-player check, so the phone player is stopped as
        /// well.
        /// </summary>
        public void StopPlayingAllPlayers()
        {
            for (short i = 0; i < _playerCount; i++)
            {
                if (IsPlaying(i))
                {
                    _audioDjStudioForPlaying.StopSound(i);
                }
            }
        }

        /// <summary>
        /// The queues must be created here before AddBuffer pushes data. With IsOnPhone set, the
        /// same format is also queued and started on the last player; for example, with 4 players
        /// both player 0 and player 3 get a queue.
        /// </summary>
        public void PlaySyncBuffers(int frequency, short channels, short bitsPerSample)
        {
            _audioDjStudioForPlaying.StreamQueueCreate(0, frequency, channels, bitsPerSample);

            if (_isOnPhone)
            {
                _audioDjStudioForPlaying.StreamQueueCreate((short)(_playerCount - 1), frequency, channels, bitsPerSample);
            }

            _audioDjStudioForPlaying.PlaySound(0);

            if (_isOnPhone)
            {
                _audioDjStudioForPlaying.PlaySound((short)(_playerCount - 1));
            }
        }

        /// <summary>
        /// Pushes the whole array to player 0 and, while IsOnPhone is set, the same array to the
        /// last player, so both queues receive identical data.
        /// </summary>
        public void AddBuffer(byte[] p)
        {
            _audioDjStudioForPlaying.StreamQueuePushData(0, p, p.Length);

            if (_isOnPhone)
            {
                _audioDjStudioForPlaying.StreamQueuePushData((short)(_playerCount - 1), p, p.Length);
            }
        }

        /// <summary>
        /// Stores the id and type as preferred before applying them. PreferredDeviceName therefore
        /// keeps reporting the settings choice even after the handler changes the current device.
        /// The balance is not kept as a preferred value.
        /// </summary>
        public void SetOutputDeviceFromSettings(OutputDeviceType type, string id, OutputDeviceBalance balance)
        {
            _preferredDeviceId = id;
            _preferredDeviceType = type;

            SetOutputDevice(type, id, balance);
        }

        internal delegate void PlayBackEndedEvent(object sender, AudioDjWrapperEventArgs args);
        internal event PlayBackEndedEvent PlayBackEnded;

        /// <summary>
        /// Only raises IncomingReset; the engine itself is not touched.
        /// </summary>
        internal void PrepareResetAudioPlayer()
        {
            if (IncomingReset != null)
            {
                IncomingReset();
            }
        }

        /// <summary>
        /// If PlayerReset has any subscriber, the reset is left entirely to it. Otherwise the
        /// engine is reset with the same player count, the phone routing is reapplied when a phone
        /// player was set, and a new mixer is created. _monoActive is cleared because the new mixer
        /// holds no players, so a later non-Center SetOutputDevice adds them again.
        /// </summary>
        internal void ResetAudioPlayer()
        {
            if (PlayerReset != null)
            {
                PlayerReset(this, EventArgs.Empty);
            }
            else
            {
                _audioDjStudioForPlaying.ResetControl(_playerCount, 0, 0, 0, 0);

                if (_phonePlayer != AudioDjPlayers.NoPlayers)
                {
                    PrepareForCSeriesPhone();
                }

                _monoPlayerId = _audioDjStudioForPlaying.StreamMixerCreate((short)0, 44100, (short)1);
                _monoActive = false;
            }
        }

        internal bool PlayFromFile(string filePath)
        {
            return PlayFromFile(filePath, 0, false);
        }

        internal bool PlayFromMedia(byte[] buffer)
        {
            return PlayFromMedia(buffer, 0, false);
        }

        /// <summary>
        /// Returns false without touching the engine when the index is not below _playerCount or is
        /// the phone player. It returns true only when both the load and the start succeed; a load
        /// failure is logged, a start failure is not.
        /// </summary>
        internal bool PlayFromFile(string filePath, short player, bool loop)
        {
            if (player >= _playerCount)
            {
                return false;
            }

            if (IsPhonePlayer(player))
            {
                return false;
            }

            if (_audioDjStudioForPlaying.LoadSound(player, filePath) != enumErrorCodes.ERR_NOERROR)
            {
                Logger.Instance.Info("AudioDjWrapper: Failed to load sound from file: " + filePath);
                return false;
            }

            return _audioDjStudioForPlaying.PlaySound(player, loop) == enumErrorCodes.ERR_NOERROR;
        }

        /// <summary>
        /// Same checks and result as PlayFromFile, but the sound comes from the byte array; buffer
        /// must not be null because its Length is read.
        /// </summary>
        internal bool PlayFromMedia(byte[] buffer, short player, bool loop)
        {
            if (player >= _playerCount)
            {
                return false;
            }

            if (IsPhonePlayer(player))
            {
                return false;
            }

            if (_audioDjStudioForPlaying.LoadSoundFromMemory(player, buffer, buffer.Length) != enumErrorCodes.ERR_NOERROR)
            {
                Logger.Instance.Info("AudioDjWrapper: Failed to load sound from memory.");
                return false;
            }

            return _audioDjStudioForPlaying.PlaySound(player, loop) == enumErrorCodes.ERR_NOERROR;
        }

        /// <summary>
        /// Loads into the info engine, so the playing engine is untouched. Returns 0 when loading
        /// fails; otherwise it returns whatever GetSoundDuration reports.
        /// </summary>
        internal int GetDuration(string filePath)
        {
            if (_audioDjStudioForAudioInfo.LoadSound(0, filePath) != enumErrorCodes.ERR_NOERROR)
            {
                Logger.Instance.Info("AudioDjWrapper: Failed to load sound from file: " + filePath);
                return 0;
            }

            return _audioDjStudioForAudioInfo.GetSoundDuration(0);
        }

        internal int GetDuration(byte[] buffer)
        {
            if (_audioDjStudioForAudioInfo.LoadSoundFromMemory(0, buffer, buffer.Length) != enumErrorCodes.ERR_NOERROR)
            {
                Logger.Instance.Info("AudioDjWrapper: Failed to load sound from buffer.");
                return 0;
            }

            return _audioDjStudioForAudioInfo.GetSoundDuration(0);
        }

        /// <summary>
        /// Any status other than SOUND_PLAYING counts as not playing.
        /// </summary>
        internal bool IsPlaying(short playerNumber)
        {
            enumPlayerStatus status = _audioDjStudioForPlaying.GetPlayerStatus(playerNumber);
            return (status == enumPlayerStatus.SOUND_PLAYING);
        }

        /// <summary>
        /// Does nothing for an index not below _playerCount, for the phone player, or for a player
        /// that is not playing.
        /// </summary>
        internal void StopPlaying(short player)
        {
            if (player >= _playerCount)
            {
                return;
            }

            if (IsPhonePlayer(player))
            {
                return;
            }

            if (IsPlaying(player))
            {
                _audioDjStudioForPlaying.StopSound(player);
            }
        }

        internal void StopPlaying()
        {
            StopPlaying(0);
        }

        /// <summary>
        /// Records the new current values first, then builds the player set that the handler routes
        /// to the device. The handler receives the current type and id by ref, so after this call
        /// they may differ from the arguments.
        /// </summary>
        internal void SetOutputDevice(OutputDeviceType type, string id, OutputDeviceBalance balance)
        {
            _currentDeviceType = type;
            _currentDeviceId = id;
            _balance = balance;
            if (_outputDeviceHandler != null)
            {
                AudioDjPlayerSet players;
                if (balance == OutputDeviceBalance.Center)
                {
                    // The XOR clears the phone player's flag from the four players. For example,
                    // with phone player Player3 the set becomes Player0, Player1 and Player2.
                    AudioDjPlayers audioPlayers = AudioDjPlayers.Player0 | AudioDjPlayers.Player1 |
                                                  AudioDjPlayers.Player2 | AudioDjPlayers.Player3;
                    audioPlayers ^= _phonePlayer;
                    players = new AudioDjPlayerSet(audioPlayers);

                    // Undoes an earlier non-Center call by taking the same players back out of the
                    // mixer.
                    if (_monoActive)
                    {
                        _monoActive = false;
                        if(_phonePlayer != AudioDjPlayers.Player0)
                            _audioDjStudioForPlaying.StreamMixerPlayerRemove(_monoPlayerId, 0);
                        if (_phonePlayer != AudioDjPlayers.Player1)
                            _audioDjStudioForPlaying.StreamMixerPlayerRemove(_monoPlayerId, 1);
                        if (_phonePlayer != AudioDjPlayers.Player2)
                            _audioDjStudioForPlaying.StreamMixerPlayerRemove(_monoPlayerId, 2);
                        if (_phonePlayer != AudioDjPlayers.Player3)
                            _audioDjStudioForPlaying.StreamMixerPlayerRemove(_monoPlayerId, 3);
                    }
                }
                else
                {
                    // For any non-Center balance, every player from 0 to 3 except the phone player
                    // is fed into the mixer, and only the mixer is handed to the handler.
                    _monoActive = true;
                    if (_phonePlayer != AudioDjPlayers.Player0)
                        _audioDjStudioForPlaying.StreamMixerPlayerAdd(_monoPlayerId, 0);
                    if (_phonePlayer != AudioDjPlayers.Player1)
                        _audioDjStudioForPlaying.StreamMixerPlayerAdd(_monoPlayerId, 1);
                    if (_phonePlayer != AudioDjPlayers.Player2)
                        _audioDjStudioForPlaying.StreamMixerPlayerAdd(_monoPlayerId, 2);
                    if (_phonePlayer != AudioDjPlayers.Player3)
                        _audioDjStudioForPlaying.StreamMixerPlayerAdd(_monoPlayerId, 3);
                    players = new AudioDjPlayerSet(_monoPlayerId);
                }

                _outputDeviceHandler.SetOutputDevice(ref _currentDeviceType, ref _currentDeviceId, balance, _audioDjStudioForPlaying, players);
            }
        }

        /// <summary>
        /// Requires more than one player and a handler. It routes the last player to the index the
        /// handler reports for the Windows default device, sets PhoneOutputSpeaker on it and marks
        /// it as the phone player; for example, with 3 players, player 2 becomes Player2. For
        /// counts above 4 the routing is still set, but _phonePlayer keeps its old value.
        /// </summary>
        internal void PrepareForCSeriesPhone()
        {
            if (_playerCount > 1 && _outputDeviceHandler != null)
            {
                _audioDjStudioForPlaying.StreamOutputDeviceSet((short) (_playerCount - 1),
                                                             (short)
                                                             _outputDeviceHandler.GetWindowsDefaultDeviceIndex());
                _audioDjStudioForPlaying.StreamOutputSpeakerSet((short) (_playerCount - 1),
                                                              PhoneOutputSpeaker);
                switch (_playerCount)
                {
                    case 1:
                        _phonePlayer = AudioDjPlayers.Player0;
                        break;
                    case 2:
                        _phonePlayer = AudioDjPlayers.Player1;
                        break;
                    case 3:
                        _phonePlayer = AudioDjPlayers.Player2;
                        break;
                    case 4:
                        _phonePlayer = AudioDjPlayers.Player3;
                        break;
                }
            }
        }

        /// <summary>
        /// Turns a single player flag into its index; any other value, combined flags included,
        /// gives -1.
        /// </summary>
        private static short PlayerNumber(AudioDjPlayers player)
        {
            switch(player)
            {
                case AudioDjPlayers.Player0:
                    return 0;
                case AudioDjPlayers.Player1:
                    return 1;
                case AudioDjPlayers.Player2:
                    return 2;
                case AudioDjPlayers.Player3:
                    return 3;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Closes the player only if it has not started again, then raises PlayBackEnded with that
        /// player's index.
        /// </summary>
        private void OnSoundDone(object sender, PlayerEventArgs args)
        {
            if (!IsPlaying(args.nPlayerIndex))
            {
                _audioDjStudioForPlaying.CloseSound(args.nPlayerIndex);
            }
            if (PlayBackEnded != null)
            {
                PlayBackEnded(this, new AudioDjWrapperEventArgs(args.nPlayerIndex));
            }
        }

        /// <summary>
        /// Handled exactly like a finished sound, so PlayBackEnded listeners cannot tell a stop
        /// from a natural end.
        /// </summary>
        private void OnSoundStopped(object sender, PlayerEventArgs args)
        {
            if (!IsPlaying(args.nPlayerIndex))
            {
                _audioDjStudioForPlaying.CloseSound(args.nPlayerIndex);
            }
            if (PlayBackEnded != null)
            {
                PlayBackEnded(this, new AudioDjWrapperEventArgs(args.nPlayerIndex));
            }
        }

        /// <summary>
        /// Returns false while no phone player is set, so before PrepareForCSeriesPhone runs no
        /// index is refused.
        /// </summary>
        private bool IsPhonePlayer(short playerNumber)
        {
            if (_phonePlayer == AudioDjPlayers.NoPlayers)
            {
                return false;
            }

            if (playerNumber == PlayerNumber(_phonePlayer))
            {
                return true;
            }

            return false;
        }
    }
}
