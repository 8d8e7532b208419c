// Stand-in for the audio player control (AudioDjStudio): it keeps and reports the state that the calls set; the sound device is not rebuilt.
namespace AudioDjStudio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public enum enumErrorCodes
    {
        ERR_NOERROR = 0,
        errNone = 0,
        adsENoErr = 0,
        SOUNDDJ_OK = 0,
        ecSuccess = 0,
        NoErrorOccurred = 0,
        ERR_INVALID_PLAYER = -1,
        ERR_CANNOT_LOAD = -2,
        ERR_NOT_LOADED = -3
    }

    public enum enumPlayerStatus
    {
        SOUNDDJ_PLAYERSTATUS_EMPTY = 0,
        playerClosed = 0,
        SOUND_NONE = 0,
        SOUNDDJ_PLAYERSTATUS_STOPPED = 1,
        SOUND_STOPPED = 1,
        SOUNDDJ_PLAYERSTATUS_PLAYING = 2,
        SOUND_PLAYING = 2,
        playerPlaying = 2,
        playerPaused = 3
    }

    public enum enumScaleUnits { SCALE_LINEAR, SCALE_LOG, subunitPercentAbsolute }

    public enum enumSpeakers { adsSpkBoth = 0, adsSpkLeft = 1, adsSpkRight = 2 }

    public enum enumCoreAudioDataFlows { CoreAudioDataFlows_Output, CoreAudioDataFlows_Input }

    public enum enumCoreAudioRoles { CoreAudioRoles_Console, CoreAudioRoles_Multimedia, CoreAudioRoles_Communications }

    public enum enumCoreAudioDeviceStates { CoreAudioDeviceStates_Active }

    public enum enumCoreAudioDeviceNames { CoreAudioDeviceNames_Friendly }

    public enum enumVolumeScales { VolumeScale_Percent }

    public class FaderObject
    {
    }

    public class PlayerEventArgs : EventArgs
    {
        public PlayerEventArgs(short playerIndex)
        {
            nPlayerIndex = playerIndex;
        }

        public short nPlayerIndex;
    }

    public class SoundLoadedEventArgs : PlayerEventArgs
    {
        public SoundLoadedEventArgs(short playerIndex) : base(playerIndex)
        {
        }
    }

    public class CoreAudioDeviceEventArgs : EventArgs
    {
        public enumCoreAudioDataFlows nDataFlow;
    }

    public class CoreAudioDeviceDefaultChangeEventArgs : EventArgs
    {
        public enumCoreAudioDataFlows nDataFlow;
        public enumCoreAudioRoles nRole;
    }

    public class CoreAudioDeviceStateChangeEventArgs : EventArgs
    {
        public enumCoreAudioDataFlows nDataFlow;
    }

    /// <summary>
    /// Volumes and mute of the one output device, kept as they are set.
    /// </summary>
    public class CoreAudioDevicesMan
    {
        private readonly float[] _channelVolumes = { 100, 100 };
        private bool _muted;

        public enumErrorCodes Enum(enumCoreAudioDeviceStates states)
        {
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes CountGet(enumCoreAudioDataFlows flow, ref int count)
        {
            count = 1;
            return enumErrorCodes.ecSuccess;
        }

        public string DescGet(enumCoreAudioDataFlows flow, short index, enumCoreAudioDeviceNames names)
        {
            return index == 0 ? AudioDjStudio.DefaultDeviceName : string.Empty;
        }

        public enumErrorCodes MasterVolumeGet(enumCoreAudioDataFlows flow, int index, enumVolumeScales scale,
                                              ref float left, ref float leftDb, ref float right, ref float rightDb)
        {
            left = _channelVolumes[0];
            right = _channelVolumes[1];
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes MasterVolumeSet(enumCoreAudioDataFlows flow, int index, enumVolumeScales scale, float volume)
        {
            _channelVolumes[0] = _channelVolumes[1] = Math.Max(0, Math.Min(100, volume));
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes MuteSet(enumCoreAudioDataFlows flow, int index, bool mute)
        {
            _muted = mute;
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes MuteGet(enumCoreAudioDataFlows flow, int index, ref bool mute)
        {
            mute = _muted;
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes DefaultGet(enumCoreAudioDataFlows flow, enumCoreAudioRoles role, ref int index)
        {
            index = 0;
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes ChannelCountGet(enumCoreAudioDataFlows flow, int index, ref short channels)
        {
            channels = 2;
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes ChannelVolumeGet(enumCoreAudioDataFlows flow, int index, short channel, enumVolumeScales scale, ref float volume)
        {
            volume = _channelVolumes[channel];
            return enumErrorCodes.ecSuccess;
        }

        public enumErrorCodes ChannelVolumeSet(enumCoreAudioDataFlows flow, int index, short channel, enumVolumeScales scale, float volume)
        {
            _channelVolumes[channel] = volume;
            return enumErrorCodes.ecSuccess;
        }
    }

    /// <summary>
    /// The player control. A sound (a file, a WAV held in memory, or a queue of PCM buffers) is
    /// loaded into a player; its length is read from it (through TagLibSharp for a file that is no
    /// WAV), and once started the player reports
    /// playing until that length has passed, then raises SoundDone. Events are raised on the
    /// creating thread when it runs a message loop, else on the timer's thread.
    /// </summary>
    public class AudioDjStudio : Control
    {
        public const string DefaultDeviceName = "Default sound device";

        public delegate void PlayerEventHandler(object sender, PlayerEventArgs e);
        public delegate void SoundLoadedEventHandler(object sender, SoundLoadedEventArgs e);
        public delegate void CoreAudioDeviceEventHandler(object sender, CoreAudioDeviceEventArgs e);
        public delegate void CoreAudioDeviceDefaultChangeEventHandler(object sender, CoreAudioDeviceDefaultChangeEventArgs e);
        public delegate void CoreAudioDeviceStateChangeEventHandler(object sender, CoreAudioDeviceStateChangeEventArgs e);

        private readonly Control _marshal = CreateMarshal();
        private readonly Dictionary<short, Player> _players = new Dictionary<short, Player>();
        private readonly Dictionary<short, short> _mixerVolumes = new Dictionary<short, short>();
        private readonly Dictionary<short, bool> _mixerMutes = new Dictionary<short, bool>();
        private short _playerCount;

        public AudioDjStudio()
        {
            CoreAudioDevices = new CoreAudioDevicesMan();
        }

        public event PlayerEventHandler SoundDone;
        public event SoundLoadedEventHandler SoundLoaded;
        public event PlayerEventHandler SoundStopped;
        public event PlayerEventHandler SoundClosed;
        public event EventHandler DeviceChange;
        public event EventHandler CoreAudioDeviceAdded;
        public event EventHandler CoreAudioDeviceRemoved;
        public event CoreAudioDeviceStateChangeEventHandler CoreAudioDeviceStateChange;
        public event CoreAudioDeviceDefaultChangeEventHandler CoreAudioDeviceDefaultChange;
        public event CoreAudioDeviceEventHandler CoreAudioDeviceVolumeChange;

        public bool EnableSpeakers { get; set; }

        public FaderObject Fader { get; set; }

        public enumErrorCodes LastError { get; set; }

        public enumScaleUnits ScaleUnits { get; set; }

        public CoreAudioDevicesMan CoreAudioDevices { get; private set; }

        public enumErrorCodes InitSoundSystem(short players, int a = 0, int b = 0, int c = 0, int d = 0)
        {
            lock (_players)
            {
                _playerCount = players;
                _players.Clear();
                for (short i = 0; i < players; i++)
                    _players[i] = new Player();
            }
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes ResetControl(short players, int a, int b, int c, int d)
        {
            return InitSoundSystem(players);
        }

        public enumErrorCodes ResetEngine()
        {
            return enumErrorCodes.ERR_NOERROR;
        }

        public int GetOutputDevicesCount()
        {
            return 1;
        }

        public string GetOutputDeviceDesc(short index)
        {
            return index == 0 ? DefaultDeviceName : string.Empty;
        }

        public string GetOutputDeviceUniqueID(short index)
        {
            return index == 0 ? "default" : string.Empty;
        }

        public enumErrorCodes StreamOutputDeviceSet(short player, short device)
        {
            return device == 0 && Get(player) != null ? enumErrorCodes.ERR_NOERROR : enumErrorCodes.ERR_INVALID_PLAYER;
        }

        public enumErrorCodes StreamOutputSpeakerSet(short player, enumSpeakers speakers)
        {
            return Get(player) != null ? enumErrorCodes.ERR_NOERROR : enumErrorCodes.ERR_INVALID_PLAYER;
        }

        /// <summary>A mono mixer takes the number after the players.</summary>
        public short StreamMixerCreate(short device, int frequency, short channels)
        {
            return _playerCount;
        }

        public enumErrorCodes StreamMixerPlayerAdd(short mixer, short player)
        {
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes StreamMixerPlayerRemove(short mixer, short player)
        {
            return enumErrorCodes.ERR_NOERROR;
        }

        public int MixerGetCount()
        {
            return 1;
        }

        public string MixerGetDesc(short mixer)
        {
            return GetOutputDeviceDesc(mixer);
        }

        public short MixerGetWaveVolume(short mixer)
        {
            short volume;
            return _mixerVolumes.TryGetValue(mixer, out volume) ? volume : (short)100;
        }

        public enumErrorCodes MixerSetWaveVolume(short mixer, short volume)
        {
            _mixerVolumes[mixer] = volume;
            return enumErrorCodes.ERR_NOERROR;
        }

        public bool MixerGetWaveMute(short mixer)
        {
            bool mute;
            return _mixerMutes.TryGetValue(mixer, out mute) && mute;
        }

        public enumErrorCodes MixerSetWaveMute(short mixer, bool mute)
        {
            _mixerMutes[mixer] = mute;
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes LoadSound(short player, string path)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                return LastError = enumErrorCodes.ERR_CANNOT_LOAD;
            }
            var duration = WaveDuration(data, data.Length);
            // Any other format (MP3, WMA, ...) plays for the length TagLibSharp reads from it.
            return Load(player, duration < TimeSpan.Zero ? TagsReaderMan.Duration(path) : duration);
        }

        public enumErrorCodes LoadSoundFromMemory(short player, byte[] buffer, int length)
        {
            return Load(player, WaveDuration(buffer, length));
        }

        /// <summary>Loads a sound of the given length; a negative one (no sound read) can't be loaded.</summary>
        private enumErrorCodes Load(short player, TimeSpan duration)
        {
            var p = Get(player);
            if (p == null)
                return LastError = enumErrorCodes.ERR_INVALID_PLAYER;
            if (duration < TimeSpan.Zero)
                return LastError = enumErrorCodes.ERR_CANNOT_LOAD;
            Stop(player, p, false);
            lock (_players)
            {
                p.Paused = TimeSpan.Zero;
                p.Duration = duration;
                p.BytesPerSecond = 0;
                p.Status = enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_STOPPED;
            }
            if (SoundLoaded != null)
                SoundLoaded(this, new SoundLoadedEventArgs(player));
            return LastError = enumErrorCodes.ERR_NOERROR;
        }

        public TagsReaderMan TagsReader { get; } = new TagsReaderMan();

        public string GetFormattedSoundFileDuration(string path)
        {
            return Format(TagsReaderMan.Duration(path));
        }

        /// <summary>A length as "mm:ss.mmm" (all the minutes), so its callers' first five characters are "mm:ss".</summary>
        private static string Format(TimeSpan duration)
        {
            return string.Format("{0:00}:{1:00}.{2:000}", (int)duration.TotalMinutes, duration.Seconds, duration.Milliseconds);
        }

        public enumErrorCodes SetPlayerVolume(short player, short volume)
        {
            var p = Get(player);
            if (p == null)
                return enumErrorCodes.ERR_INVALID_PLAYER;
            p.Volume = volume;
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes PauseSound(short player)
        {
            var p = Get(player);
            if (p == null || p.Status != enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING)
                return enumErrorCodes.ERR_NOT_LOADED;
            var at = DateTime.Now - p.Started;
            Stop(player, p, false);
            lock (_players)
            {
                p.Paused = at;
                p.Status = enumPlayerStatus.playerPaused;
            }
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes ResumeSound(short player)
        {
            var p = Get(player);
            if (p == null || p.Status != enumPlayerStatus.playerPaused)
                return enumErrorCodes.ERR_NOT_LOADED;
            var at = p.Paused;
            PlaySound(player);
            return SeekSound(player, (uint)at.TotalMilliseconds);
        }

        /// <summary>Moves a loaded sound to the given millisecond.</summary>
        public enumErrorCodes SeekSound(short player, uint position)
        {
            var p = Get(player);
            if (p == null || p.Status == enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_EMPTY)
                return LastError = enumErrorCodes.ERR_NOT_LOADED;
            lock (_players)
            {
                var at = TimeSpan.FromMilliseconds(Math.Min(position, p.Duration.TotalMilliseconds));
                p.Paused = at;
                p.Started = DateTime.Now - at;
                if (p.Status == enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING)
                    Schedule(player, p, p.Duration - at);
            }
            return LastError = enumErrorCodes.ERR_NOERROR;
        }

        /// <summary>The position in milliseconds.</summary>
        public int GetCurrentPos(short player)
        {
            var p = Get(player);
            if (p == null)
                return 0;
            return (int)(p.Status == enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING ? DateTime.Now - p.Started : p.Paused).TotalMilliseconds;
        }

        public string GetCurrentPosString(short player, bool withHours, bool withMilliseconds)
        {
            var at = TimeSpan.FromMilliseconds(GetCurrentPos(player));
            var text = string.Format("{0:00}:{1:00}", (int)at.TotalMinutes % (withHours ? 60 : int.MaxValue), at.Seconds);
            if (withHours)
                text = string.Format("{0:00}:", (int)at.TotalHours) + text;
            return withMilliseconds ? text + string.Format(".{0:000}", at.Milliseconds) : text;
        }

        public enumErrorCodes StreamQueueCreate(short player, int frequency, short channels, short bitsPerSample)
        {
            var p = Get(player);
            if (p == null)
                return enumErrorCodes.ERR_INVALID_PLAYER;
            Stop(player, p, false);
            lock (_players)
            {
                p.Duration = TimeSpan.Zero;
                p.BytesPerSecond = frequency * channels * bitsPerSample / 8;
                p.Status = enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_STOPPED;
            }
            return enumErrorCodes.ERR_NOERROR;
        }

        /// <summary>Pushed data lengthens the queued sound by the time it takes to play.</summary>
        public enumErrorCodes StreamQueuePushData(short player, byte[] data, int length)
        {
            var p = Get(player);
            if (p == null || p.BytesPerSecond == 0)
                return enumErrorCodes.ERR_NOT_LOADED;
            lock (_players)
            {
                var added = TimeSpan.FromSeconds((double)length / p.BytesPerSecond);
                p.Duration += added;
                if (p.Status == enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING)
                    Schedule(player, p, p.Started + p.Duration - DateTime.Now);
            }
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes PlaySound(short player, bool loop = false)
        {
            var p = Get(player);
            if (p == null)
                return LastError = enumErrorCodes.ERR_INVALID_PLAYER;
            lock (_players)
            {
                if (p.Status == enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_EMPTY)
                    return LastError = enumErrorCodes.ERR_NOT_LOADED;
                p.Loop = loop;
                p.Started = DateTime.Now;
                p.Status = enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING;
                Schedule(player, p, p.Duration);
            }
            return LastError = enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes StopSound(short player)
        {
            var p = Get(player);
            if (p == null)
                return enumErrorCodes.ERR_INVALID_PLAYER;
            Stop(player, p, true);
            // A stopped sound plays again from its start.
            lock (_players)
                p.Paused = TimeSpan.Zero;
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumErrorCodes CloseSound(short player)
        {
            var p = Get(player);
            if (p == null)
                return enumErrorCodes.ERR_INVALID_PLAYER;
            Stop(player, p, false);
            lock (_players)
            {
                p.Status = enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_EMPTY;
                p.Duration = TimeSpan.Zero;
            }
            Raise(SoundClosed, player);
            return enumErrorCodes.ERR_NOERROR;
        }

        public enumPlayerStatus GetPlayerStatus(short player)
        {
            var p = Get(player);
            return p == null ? enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_EMPTY : p.Status;
        }

        /// <summary>Length of the loaded sound in milliseconds.</summary>
        public int GetSoundDuration(short player)
        {
            var p = Get(player);
            return p == null ? 0 : (int)p.Duration.TotalMilliseconds;
        }

        public string GetFormattedSoundDuration(short player)
        {
            var p = Get(player);
            return Format(p == null ? TimeSpan.Zero : p.Duration);
        }

        /// <summary>How much of the playing sound has been played, 0 to 100.</summary>
        public int GetCurrentPercentage(short player)
        {
            var p = Get(player);
            if (p == null || p.Status != enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING || p.Duration <= TimeSpan.Zero)
                return 0;
            return (int)Math.Min(100, 100 * (DateTime.Now - p.Started).TotalMilliseconds / p.Duration.TotalMilliseconds);
        }

        /// <summary>A control made on the creating thread when that thread runs a message loop.</summary>
        private static Control CreateMarshal()
        {
            if (!Application.MessageLoop)
                return null;
            var control = new Control();
            control.CreateControl();
            return control.Handle != IntPtr.Zero ? control : null;
        }

        private Player Get(short player)
        {
            lock (_players)
            {
                Player p;
                return _players.TryGetValue(player, out p) ? p : null;
            }
        }

        private void Schedule(short player, Player p, TimeSpan due)
        {
            if (p.Timer != null)
                p.Timer.Dispose();
            var generation = ++p.Generation;
            p.Timer = new System.Threading.Timer(state => Finish(player, p, generation), null,
                due < TimeSpan.Zero ? TimeSpan.Zero : due, TimeSpan.FromMilliseconds(-1));
        }

        private void Finish(short player, Player p, int generation)
        {
            lock (_players)
            {
                if (generation != p.Generation || p.Status != enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING)
                    return;
                if (p.Loop)
                {
                    p.Started = DateTime.Now;
                    Schedule(player, p, p.Duration);
                    return;
                }
                p.Status = enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_STOPPED;
            }
            Raise(SoundDone, player);
        }

        private void Stop(short player, Player p, bool raise)
        {
            bool wasPlaying;
            lock (_players)
            {
                wasPlaying = p.Status == enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING;
                p.Generation++;
                if (p.Timer != null)
                    p.Timer.Dispose();
                p.Timer = null;
                if (wasPlaying)
                    p.Status = enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_STOPPED;
            }
            if (raise && wasPlaying)
                Raise(SoundStopped, player);
        }

        private void Raise(PlayerEventHandler handler, short player)
        {
            if (handler == null)
                return;
            var args = new PlayerEventArgs(player);
            if (_marshal != null)
                _marshal.BeginInvoke((Action)(() => handler(this, args)));
            else
                handler(this, args);
        }

        /// <summary>The length of a RIFF WAV sound: its data size over its byte rate; -1 when it is none.</summary>
        private static TimeSpan WaveDuration(byte[] buffer, int length)
        {
            if (buffer == null || length < 12 || buffer[0] != 'R' || buffer[1] != 'I' || buffer[2] != 'F' || buffer[3] != 'F')
                return TimeSpan.FromTicks(-1);
            int byteRate = 0;
            var position = 12;
            while (position + 8 <= length)
            {
                var id = System.Text.Encoding.ASCII.GetString(buffer, position, 4);
                var size = BitConverter.ToInt32(buffer, position + 4);
                if (id == "fmt " && position + 16 <= length)
                    byteRate = BitConverter.ToInt32(buffer, position + 16);
                else if (id == "data" && byteRate > 0)
                {
                    var left = length - position - 8;
                    return TimeSpan.FromSeconds((double)(size < 0 || size > left ? left : size) / byteRate);
                }
                if (size < 0)
                    break;
                position += 8 + size + (size & 1);
            }
            return TimeSpan.FromTicks(-1);
        }

        private class Player
        {
            public enumPlayerStatus Status;
            public TimeSpan Paused;
            public short Volume = 100;
            public TimeSpan Duration;
            public int BytesPerSecond;
            public DateTime Started;
            public bool Loop;
            public int Generation;
            public System.Threading.Timer Timer;
        }
    }
}
