using System;
using System.Collections.Generic;
using System.Diagnostics;
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.Audio.RecordedSound;
using LanriNia.Communicator.Audio.TTS;
using static LanriNia.Communicator.Audio.TTS.AcapelaHandler;
using LanriNia.Communicator.Audio.Properties;

namespace LanriNia.Communicator.Audio
{
    /// <summary>
    /// One shared audio state for the process, created lazily on first use of Instance.
    /// </summary>
    public class AudioHandlerSingleton
    {
        #region Member variables

        private static AudioHandlerSingleton _instance;
        private readonly TtsHandler _ttsHandler;
        private readonly AudioState _audioState;
        private readonly OutputDeviceHandler _outputDeviceHandler;
        private readonly AudioControllerManager _audioControllerManager;
        private readonly List<string> _sentences;
        private readonly AudioDjWrapper _soundTestPlayer;
        private readonly SelectedOutputDeviceManager _selectedOutputDeviceManager;

        #endregion Member variables

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static AudioHandlerSingleton Instance
        {
            get 
            {
                // The check and the assignment are not synchronised, so the first access should
                // happen on a single thread.
                if (_instance == null)
                {
                    _instance = new AudioHandlerSingleton();
                }

                return _instance; 
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioHandlerSingleton"/> class.
        /// </summary>
        private AudioHandlerSingleton()
        {
            // Construction builds every sub-handler and can be slow; the time taken is logged.
            Stopwatch initTimer = Stopwatch.StartNew();

            Logger.Instance.Debug("AudioHandlerSingleton: init");

            // Order matters: each handler takes the ones created before it as constructor
            // arguments.
            _audioState = new AudioState();
            _outputDeviceHandler = new OutputDeviceHandler();
            _ttsHandler = new TtsHandler(_audioState, _outputDeviceHandler);
            _audioControllerManager = new AudioControllerManager(_audioState, _ttsHandler, _outputDeviceHandler);
            _selectedOutputDeviceManager = new SelectedOutputDeviceManager(_outputDeviceHandler, _audioControllerManager);

            _sentences = new List<string>();

            // A separate player used only for test sounds, so tests do not disturb the normal
            // sound controllers.
            _soundTestPlayer = new AudioDjWrapper(_outputDeviceHandler, (short)1);

            Logger.Instance.Debug("AudioHandlerSingleton: init took " + initTimer.ElapsedMilliseconds + "ms");
        }

        /// <summary>
        /// Sets a value indicating whether this instance is on phone.
        /// </summary>
        /// <value><c>true</c> if this instance is on phone; otherwise, <c>false</c>.</value>
        internal bool IsOnPhone
        {
            set
            {
                _audioControllerManager.IsOnPhone = value;
            }
        }

        /// <summary>
        /// Sets a value indicating whether sapi is enabled.
        /// </summary>
        /// <value><c>true</c> if [use sapi]; otherwise, <c>false</c>.</value>
        internal bool SapiEnabled
        {
            set
            {
                _audioState.SapiEnabled = value;
            }
        }

        /// <summary>
        /// Sets the name of the sapi voice.
        /// </summary>
        /// <value>The name of the sapi voice.</value>
        internal string SapiVoiceName
        {
            set 
            {
                _audioState.VoiceName = value;
            }
        }

        /// <summary>
        /// Sets the sapi voice version.
        /// </summary>
        /// <value>The sapi voice version.</value>
        internal int SapiVoiceVersion
        {
            set
            {
                _audioState.VoiceVersion = (AcapelaHandler.AcapelaVersion)value;
            }
        }

        /// <summary>
        /// Sets the sapi speed.
        /// </summary>
        /// <value>The sapi speed.</value>
        internal int SapiSpeed
        {
            set 
            {
                _audioState.Speed = value;
            }
        }

        /// <summary>
        /// Sets a value indicating whether [run view].
        /// </summary>
        /// <value><c>true</c> if [run view]; otherwise, <c>false</c>.</value>
        internal bool IsRunView
        {
            set 
            {
                _audioState.IsRunView = value;
            }
        }

        /// <summary>
        /// Gets the output device handler.
        /// </summary>
        /// <value>The output device handler.</value>
        public OutputDeviceHandler OutputDeviceHandler
        {
            get
            {
                return _outputDeviceHandler;
            }
        }

        /// <summary>
        /// Gets the communicative audio.
        /// </summary>
        /// <value>The communicative audio.</value>
        public ICommunicationAudio CommunicativeAudio
        {
            get
            {
                return _audioControllerManager.CommunicativeAudio;
            }
        }

        /// <summary>
        /// Gets the feedback audio.
        /// </summary>
        /// <value>The feedback audio.</value>
        public ICommunicationAudio FeedbackAudio
        {
            get
            {
                return _audioControllerManager.FeedbackAudio;
            }
        }

        /// <summary>
        /// Gets the notification audio.
        /// </summary>
        /// <value>The notification audio.</value>
        public INotificationAudio NotificationAudio
        {
            get
            {
                return _audioControllerManager.NotificationAudio;
            }
        }

        /// <summary>
        /// Gets the call audio.
        /// </summary>
        /// <value>The call audio.</value>
        public ICallAudio CallAudio
        {
            get
            {
                return _audioControllerManager.CallAudio;
            }
        }

        /// <summary>
        /// Gets the selected output device manager.
        /// </summary>
        /// <value>The selected output device manager.</value>
        public ISelectedOutputDeviceManager SelectedOutputDeviceManager
        {
            get
            {
                return _selectedOutputDeviceManager;
            }
        }

        #endregion Properties

        #region Internal methods

        /// <summary>
        /// Gets the sound output device used for this sound type.
        /// </summary>
        /// <param name="soundType">Type of the sound.</param>
        /// <param name="type">The device type.</param>
        /// <param name="id">The id.</param>
        /// <param name="balance">The balance.</param>
        internal void SetSoundOutputDevice(SoundType soundType, int type, string id, int balance)
        {
            _selectedOutputDeviceManager.SetSoundOutputDevice(soundType, type, id, balance);
        }

        /// <summary>
        /// Sets the active voice.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="version">The version.</param>
        /// <param name="useDefaultIfNotFound">if set to <c>true</c> [use default if not found].</param>
        internal void SetActiveVoice(string name, AcapelaHandler.AcapelaVersion version, bool useDefaultIfNotFound)
        {
            var sw = Stopwatch.StartNew();

            _ttsHandler.Voices.SetActiveVoice(name, version, useDefaultIfNotFound);

            Logger.Instance.Debug("AudioHandlerSingleton: Set active voice to '" + name + "' (took " + sw.ElapsedMilliseconds + "ms)");
        }

        /// <summary>
        /// Removes all the sound sentences in the PlaySoundSentences
        /// </summary>
        internal void ClearSoundSentences()
        {
            _sentences.Clear();
        }
        
        /// <summary>
        /// Adds a sound sentence to the PlaySoundSentences
        /// </summary>
        /// <param name="soundSentence">sentence to add.</param>
        internal void AddSoundSentence(string soundSentence)
        {
            _sentences.Add(soundSentence);
        }

        /// <summary>
        /// Plays the sound sentences
        /// </summary>
        /// <param name="revert">revert buttons.</param>
        /// <param name="wait">wait to complete.</param>
        internal void PlaySoundSentences(bool revert, bool wait, SoundType soundType)
        {
            // Hands over the live list, not a copy, so changes made during playback can be seen by
            // the manager.
            _audioControllerManager.PlaySoundSentences(revert, wait, soundType, _sentences);
        }

        /// <summary>
        /// Gets the name of the real voice.
        /// </summary>
        /// <param name="voiceIndex">Index of the voice.</param>
        /// <returns></returns>
        internal string GetRealVoiceName(int voiceIndex)
        {
            // Throws or fails according to the voice list when the index is out of range; nothing
            // is checked here.
            return _ttsHandler.Voices.GetVoiceAt(voiceIndex).Name;
        }

        /// <summary>
        /// Gets the real voice version.
        /// </summary>
        /// <param name="voiceIndex">Index of the voice.</param>
        /// <returns></returns>
        internal int GetRealVoiceVersion(int voiceIndex)
        {
            return (int)_ttsHandler.Voices.GetVoiceAt(voiceIndex).AcapelaVersion;
        }

        /// <summary>
        /// Gets the index of the active voice.
        /// </summary>
        /// <returns></returns>
        internal int GetActiveVoiceIndex()
        {
            return _ttsHandler.Voices.GetActiveVoiceIndex();
        }

        /// <summary>
        /// Gets the voice collection.
        /// </summary>
        /// <returns></returns>
        public List<TtsVoice> GetVoiceCollection()
        {
            List<TtsVoice> voices = new List<TtsVoice>();

            // Copies the voices into a new list, so the caller can change the list without
            // touching the handler.
            for (int i = 0; i < _ttsHandler.Voices.Count; i++)
            {
                voices.Add(_ttsHandler.Voices.GetVoiceAt(i));
            }

            return voices;
        }

        /// <summary>
        /// Gets the voice with the provided name and version
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="version">The version.</param>
        /// <returns>The voice</returns>
        public TtsVoice GetVoice(string name, AcapelaVersion version)
        {
            return _ttsHandler.Voices.GetVoice(name, version);
        }

        /// <summary>
        /// Gets the voice count.
        /// </summary>
        /// <returns></returns>
        internal int GetVoiceCount()
        {
            return _ttsHandler.Voices.Count;
        }

        /// <summary>
        /// Determines whether this instance [can adjust voice speed].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can adjust voice speed]; otherwise, <c>false</c>.
        /// </returns>
        internal bool CanAdjustVoiceSpeed()
        {
            return _ttsHandler.CanAdjustSpeed();
        }

        /// <summary>
        /// Sets the active voice.
        /// </summary>
        /// <param name="voiceIndex">Index of the voice.</param>
        internal void SetActiveVoice(int voiceIndex)
        {
            _ttsHandler.Voices.SetActiveVoice(voiceIndex);
        }

        /// <summary>
        /// Gets the name of the nice voice.
        /// </summary>
        /// <param name="i">The index.</param>
        /// <returns></returns>
        internal string GetNiceVoiceName(int i)
        {
            return _ttsHandler.Voices.GetVoiceAt(i).GetNiceName();
        }

        /// <summary>
        /// Provides the stateManager with the path name to the directory where the customers sound files are stored.
        /// </summary>
        internal void SetMyRecordedSoundsPath(string name, string path)
        {
            // The previous personal library is replaced, not merged; its cache is rebuilt straight
            // away.
            _audioState.MyRecordedSounds = new SoundLibrary(name, path);
            _audioState.MyRecordedSounds.ReloadCache();
        }

        /// <summary>
        /// Clears the sound libraries.
        /// Should not be called At Compiletime
        /// </summary>
        internal void ClearSoundLibraries()
        {
            _audioState.SoundLibraryList.Clear();
        }
        /// <summary>
        /// Adds the sound library.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="path">The path.</param>
        internal void AddSoundLibrary(string name, string path)
        {
            // The cache is loaded before the library joins the list, so lookups never see an
            // unloaded library.
            SoundLibrary _soundLib = new SoundLibrary(name, path);
            _soundLib.ReloadCache();
            _audioState.SoundLibraryList.Add(_soundLib);
        }

        /// <summary>
        /// Removes the sound library.
        /// Should not be called at CompileTime
        /// </summary>
        /// <param name="name">The name.</param>
        internal void RemoveSoundLibrary(string name)
        {
            // Removes only the first library with a matching name and returns at once, which also
            // avoids changing the list while still enumerating it.
            foreach (SoundLibrary soundLib in _audioState.SoundLibraryList)
            {
                if (soundLib.Name == name)
                {
                    _audioState.SoundLibraryList.Remove(soundLib);
                    return;
                }
            }
        }

        /// <summary>
        /// Reloads the sound library.
        /// </summary>
        /// <param name="libraryName">Name of the library.</param>
        internal void ReloadSoundLibrary(string libraryName)
        {
            // The personal library takes precedence; if its name matches, shared libraries with
            // the same name are not reloaded.
            if (_audioState.MyRecordedSounds != null && _audioState.MyRecordedSounds.Name == libraryName)
            {
                _audioState.MyRecordedSounds.ReloadCache();
                return;
            }
            // Unlike removal, every shared library with a matching name is reloaded.
            foreach (SoundLibrary soundLib in _audioState.SoundLibraryList)
            {
                if (soundLib.Name == libraryName)
                {
                    soundLib.ReloadCache();
                }
            }
        }

        /// <summary>
        /// Updates to user settings.
        /// </summary>
        internal void UpdateSapiUserSettings()
        {
            _ttsHandler.UpdateToUserSettings();
        }

        /// <summary>
        /// Speaks the sentence.
        /// </summary>
        /// <param name="strText">The string text.</param>
        /// <param name="bWaitUntilFinished">if set to <c>true</c> [b wait until finished].</param>
        /// <param name="soundType"></param>
        internal void SpeakSentence(string strText, bool bWaitUntilFinished, SoundType soundType)
        {
            _audioControllerManager.SpeakSentence(strText, bWaitUntilFinished, soundType);
        }

        /// <summary>
        /// Gets the sound path.
        /// </summary>
        /// <param name="libraryName">Name of the library.</param>
        /// <param name="strText">The string text.</param>
        /// <returns></returns>
        internal string GetSoundPath(string libraryName, string strText)
        {
            // The first library whose name matches is the only one searched, even if later ones
            // share the name.
            foreach (SoundLibrary soundLib in _audioState.SoundLibraryList)
            {
                if (soundLib.Name == libraryName)
                {
                    return soundLib.GetSoundPath(strText);
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Determines whether the specified text can pronounce text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        /// 	<c>true</c> if the specified text can pronounce text; otherwise, <c>false</c>.
        /// </returns>
        internal bool CanPronounceText(string text)
        {
            return _audioControllerManager.CanPronounceText(text);
        }

        #endregion Internal methods

        #region Public methods

        /// <summary>
        /// Clears the pronunciation map.
        /// </summary>
        internal void ClearPronunciationMap()
        {
            _audioState.PronunciationMap.Clear();
        }

        /// <summary>
        /// Adds to pronunciation map.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="altText">The alt text.</param>
        internal void AddToPronunciationMap(string text, string altText)
        {
            _audioState.PronunciationMap.Add(text, altText);
        }

        #region Audio device handling

        /// <summary>
        /// Gets the number of output audio devices.
        /// </summary>
        /// <returns>The output device count</returns>
        internal int GetOutputDeviceCount()
        {
            // Enumeration runs here so the count and any later index lookups refer to the same
            // device list.
            _outputDeviceHandler.RunEnumerationIfNecessaryForShowingList();
            return _outputDeviceHandler.GetOutputDeviceCount();
        }

        /// <summary>
        /// Gets the name of the output device.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        internal string GetOutputDeviceName(int index)
        {
            return _outputDeviceHandler.GetOutputDeviceName(index);
        }

        /// <summary>
        /// Works like GetOutputDeviceName(int index), but takes a deviceId string and then uses that 
        /// to identify the device to return the name for.
        /// </summary>
        /// <param name="deviceId">The deviceId that identifies the device.</param>
        /// <returns></returns>
        public string GetOutputDeviceName(string deviceId)
        {
            return _outputDeviceHandler.GetOutputDeviceName(deviceId);
        }

        /// <summary>
        /// Gets the id of the output device.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        internal string GetOutputDeviceId(int index)
        {
            return _outputDeviceHandler.GetOutputDeviceId(index);
        }

        internal string GetWindowsDefaultCommunicationDeviceName()
        {
            return _outputDeviceHandler.GetWindowsDefaultCommunicationDeviceName();
        }

        internal string GetWindowsDefaultCommunicationDeviceId()
        {
            return _outputDeviceHandler.GetWindowsDefaultCommunicationDeviceId();
        }

        internal string GetWindowsDefaultDeviceName()
        {
            return _outputDeviceHandler.GetWindowsDefaultDeviceName();
        }

        internal string GetWindowsDefaultDeviceId()
        {
            return _outputDeviceHandler.GetWindowsDefaultDeviceId();
        }

        /// <summary>
        /// Play a test sound to the selected device
        /// </summary>
        /// <param name="soundtype"></param>
        internal void PlayTestSound(SoundType soundtype)
        {
            // A null result means no device is set for this sound type, and no test sound is
            // played.
            OutputDevice selectedOutputDevice = _selectedOutputDeviceManager.GetOutputDevice(soundtype);

            if (selectedOutputDevice != null)
            {
                // NOTE no need to look if we have an adapter or not - the wrapper will work it out
                var type = selectedOutputDevice.Type;
                var deviceId = selectedOutputDevice.SystemDeviceId;
                var balance = selectedOutputDevice.Balance;

                // First set the wanted output device
                _soundTestPlayer.SetOutputDevice(type, deviceId, balance);

                // Then play the sound file
                AudioItem audioItem = new AudioItem(Audio.Properties.Resources.tada2);
                // The test player was given its device just above, so the sound goes to the
                // selected device.
                _soundTestPlayer.PlayFromMedia(audioItem.Buffer, 0, false);
            }
        }

        #endregion

        #region Output volume testing

        /// <summary>
        /// Play a test sound to the selected device.
        /// This is only for the configure volume mixer dialogue.
        /// </summary>
        /// <param name="index">Index of the device.</param>
        public void PlayVolumeTestSound(int index)
        {
            // The index refers to the list produced by the last enumeration; a stale index may
            // point at another device.
            _soundTestPlayer.SetOutputDevice(OutputDeviceType.Other, _outputDeviceHandler.GetOutputDeviceId(index), OutputDeviceBalance.Center);
            AudioItem audioItem =new AudioItem( Audio.Properties.Resources.Plink_10);
            _soundTestPlayer.PlayFromMedia(audioItem.Buffer, 0, false);
        }

        #endregion

        #region Observer pattern code

        /// <summary>
        /// Registers the observer, who wants to know when the output devices have change also after the initial start
        /// (e.g. if the soundcard has been changed somehow)
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void RegisterOutputDeviceObserver(IOutputDeviceObserver observer)
        {
            _outputDeviceHandler.RegisterOutputDeviceObservers(observer);
        }

        /// <summary>
        /// Unregister the observer, who no longer wants to know when the output devices have changed also after the initial start
        /// (e.g. if the soundcard has been changed somehow)
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void UnregisterOutputDeviceObserver(IOutputDeviceObserver observer)
        {
            _outputDeviceHandler.UnregisterOutputDeviceObserver(observer);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable audio jack detection].
        /// Note that you are responsible for disabling it when you no longer need it
        /// because it uses more CPU
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable audio jack detection]; otherwise, <c>false</c>.
        /// </value>
        public bool AudioJackDetectionEnabled
        {
            // Jack detection lives in the device handler; this property only forwards to it.
            get
            {
                return _outputDeviceHandler.AudioJackDetectionEnabled;
            }

            set
            {
                _outputDeviceHandler.AudioJackDetectionEnabled = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [audio jack connected].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [audio jack connected]; otherwise, <c>false</c>.
        /// </value>
        public bool IsAudiojackConnected
        {
            get
            {
                return _outputDeviceHandler.IsAudioJackConnected;
            }
        }

        #endregion Observer pattern code
        #endregion Public methods
    }
}
