using System;
using System.Runtime.InteropServices;
using AudioDjStudio;
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.PcmFormatConverter;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.Audio.Recording;
using LanriNia.Communicator.Audio;

using LanriNia.Communicator.Audio.TTS;

namespace LanriNia.Communicator.Audio
{
    using LanriNia.Communicator.Utilities.Logger;

    /// <summary>
    /// AudioHandler used by the runview ActiveX control and maybe also others
    /// </summary>
    [Guid("3D966884-5724-416A-84B5-FBF509EAB48C")]
    [ComVisible(true)]
    [ProgId("LanriNia.Communicator.Audio.AudioHandler.IAudioHandlerInterface")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComDefaultInterface(typeof(IAudioHandlerInterface))]
    public class AudioHandler : IAudioHandlerInterface
    {
        #region Public interface functions

        /// <summary>
        /// Play the selected wav file
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="bLoop"></param>
        /// <param name="bWaitUntilFinished"></param>
        /// <returns></returns>
        public bool PlayFromFile(string strFileName, bool bLoop, bool bWaitUntilFinished, int soundType)
        {
            // The integer from the COM caller is cast without checking, so an unknown value
            // matches no case and the call returns false.
            SoundType type = (SoundType)soundType;
            long handle = 0;

            switch (type)
            {
                case SoundType.CommunicativeSound:
                    handle = AudioHandlerSingleton.Instance.CommunicativeAudio.PlayFile(new AudioItem(strFileName), bLoop, bWaitUntilFinished);
                    break;

                case SoundType.FeedbackSound:
                    handle = AudioHandlerSingleton.Instance.FeedbackAudio.PlayFile(new AudioItem(strFileName), bLoop, bWaitUntilFinished);
                    break;

                case SoundType.NotificationSound:
                    handle = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(new AudioItem(strFileName), bLoop, bWaitUntilFinished);
                    break;
            }

            // A zero handle is taken as failure to start playback.
            return handle != 0;
        }

        /// <summary>
        /// Play the selected memory stream
        /// </summary>
        /// <param name="adress">The memory address.ein memory to play</param>
        /// <param name="length">Length to read from memory adress and play</param>
        /// <param name="bLoop">Should the play loop?</param>
        /// <param name="bWaitUntilFinished">Wait until the sound has ended?</param>
        /// <returns></returns>
        public bool PlayFromMemory(int adress, int length, bool bLoop, bool bWaitUntilFinished, int soundType)
        {
            var buffer = new byte[length];
            // The caller must pass a valid address holding at least length readable bytes, because
            // the copy happens before any check.
            Marshal.Copy(new IntPtr(adress), buffer, 0, length);

            // The buffer is never null after the allocation, so in practice only a zero length
            // stops playback here.
            if (buffer == null || length == 0)
            {
                return false; // Wont play anything
            }

            SoundType type = (SoundType) soundType;
            long handle = 0;

            switch (type)
            {
                case SoundType.CommunicativeSound:
                    handle = AudioHandlerSingleton.Instance.CommunicativeAudio.PlayFile(new AudioItem(buffer), bLoop, bWaitUntilFinished);
                    break;

                case SoundType.FeedbackSound:
                    handle = AudioHandlerSingleton.Instance.FeedbackAudio.PlayFile(new AudioItem(buffer), bLoop, bWaitUntilFinished);
                    break;

                case SoundType.NotificationSound:
                    handle = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(new AudioItem(buffer), bLoop, bWaitUntilFinished);
                    break;
            }

            return handle != 0;
        }

        /// <summary>
        /// Simple method to just play a sentence of TTS text
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="bSapiAsReserve"></param>
        /// <param name="bWaitUntilFinished"></param>
        public void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished, int soundType)
        {
            // Only communicative and feedback sounds can speak sentences; notification or any
            // other value does nothing.
            SoundType type = (SoundType)soundType;

            switch (type)
            {
                case SoundType.CommunicativeSound:
                    AudioHandlerSingleton.Instance.CommunicativeAudio.PlaySentence(strText, bSapiAsReserve, bWaitUntilFinished);
                    break;

                case SoundType.FeedbackSound:
                    AudioHandlerSingleton.Instance.FeedbackAudio.PlaySentence(strText, bSapiAsReserve, bWaitUntilFinished);
                    break;
            }

        }

        /// <summary>
        /// Is the Audio handler playing?
        /// </summary>
        /// <returns></returns>
        public bool IsPlaying(int soundType)
        {
            SoundType type = (SoundType)soundType;

            // Notification and all-sound values fall through and report false, even while a
            // notification is playing.
            switch (type)
            {
                case SoundType.CommunicativeSound:
                    return AudioHandlerSingleton.Instance.CommunicativeAudio.IsPlaying;
                case SoundType.FeedbackSound:
                    return AudioHandlerSingleton.Instance.FeedbackAudio.IsPlaying;
            }
            
            return false;
        }

        /// <summary>
        /// If the AudioHandler is playing, sound stop.
        /// </summary>
        public void StopPlayback(int soundType)
        {
            SoundType type = (SoundType) soundType;

            switch (type)
            {
                case SoundType.CommunicativeSound:
                    AudioHandlerSingleton.Instance.CommunicativeAudio.StopPlayback();
                    break;

                case SoundType.FeedbackSound:
                    AudioHandlerSingleton.Instance.FeedbackAudio.StopPlayback();
                    break;

                case SoundType.NotificationSound:
                    AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback();
                    break;

                // Stops all three controllers in turn, communicative first.
                case SoundType.AllSound:
                    AudioHandlerSingleton.Instance.CommunicativeAudio.StopPlayback();
                    AudioHandlerSingleton.Instance.FeedbackAudio.StopPlayback();
                    AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback();
                    break;

            }

        }

        /// <summary>
        /// Sets the active voice.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="version">The version.</param>
        /// <param name="useDefaultIfNotFound">if set to <c>true</c> [use default if not found].</param>
        public void SetActiveVoice(string name, int version, bool useDefaultIfNotFound)
        {
            // The version integer is cast straight to the Acapela version enum without range
            // checking.
            AudioHandlerSingleton.Instance.SetActiveVoice(name, (AcapelaHandler.AcapelaVersion)version, useDefaultIfNotFound);
        }

        /// <summary>
        /// Set whether we are on the phone or not
        /// After modifying this, retrieve a new instance of the audio endpoint
        /// </summary>
        /// <param name="isOnThePhone"></param>
        public void SetIsOnThePhone(bool isOnThePhone)
        {
            // Only stored on the controller manager; the setting takes effect when a new audio
            // endpoint is fetched.
            AudioHandlerSingleton.Instance.IsOnPhone = isOnThePhone;
        }

        /// <summary>
        /// Removes all the sound sentences in the PlaySoundSentences
        /// </summary>
        public void ClearSoundSentences()
        {
            AudioHandlerSingleton.Instance.ClearSoundSentences();
        }

        /// <summary>
        /// Adds a sound sentence to the PlaySoundSentences
        /// </summary>
        /// <param name="soundSentence">sentence to add.</param>
        public void AddSoundSentence(string soundSentence)
        {
            AudioHandlerSingleton.Instance.AddSoundSentence(soundSentence);
        }

        /// <summary>
        /// Plays the sound sentences
        /// </summary>
        /// <param name="revert">revert order.</param>
        /// <param name="wait">wait until complete.</param>
        public void PlaySoundSentences(bool revert, bool wait, int soundType)
        {
            // Plays the sentences gathered by AddSoundSentence; the list is not cleared
            // afterwards, so call ClearSoundSentences before building a new set.
            AudioHandlerSingleton.Instance.PlaySoundSentences(revert, wait, (SoundType) soundType);
        }

        #region TTS handling

        /// <summary>
        /// Speaks the text.
        /// </summary>
        /// <param name="strText">The string text.</param>
        /// <param name="bUsePronunciation">if set to <c>true</c> use pronunciation table.</param>
        public void TTS_Speak(string strText, bool bUsePronunciation, int soundType)
        {
            // Notification and all-sound values are ignored, so nothing is spoken for them.
            SoundType type = (SoundType)soundType;

            switch (type)
            {
                case SoundType.CommunicativeSound:
                    AudioHandlerSingleton.Instance.CommunicativeAudio.SpeakTts(strText, bUsePronunciation);
                    break;

                case SoundType.FeedbackSound:
                    AudioHandlerSingleton.Instance.FeedbackAudio.SpeakTts(strText, bUsePronunciation);
                    break;
            }
        }

        /// <summary>
        /// Stops speaking.
        /// </summary>
        public void TTS_StopSpeaking(int soundType)
        {
            SoundType type = (SoundType)soundType;

            switch (type)
            {
                case SoundType.CommunicativeSound:
                    AudioHandlerSingleton.Instance.CommunicativeAudio.StopTts();
                    break;

                case SoundType.FeedbackSound:
                    AudioHandlerSingleton.Instance.FeedbackAudio.StopTts();
                    break;

                // Notification audio has no speech, so stopping all speech covers only the
                // communicative and feedback controllers.
                case SoundType.AllSound:
                    AudioHandlerSingleton.Instance.CommunicativeAudio.StopTts();
                    AudioHandlerSingleton.Instance.FeedbackAudio.StopTts();
                    break;
            }
        }

        /// <summary>
        /// The index must lie within the voice count, since it is passed straight to the voice
        /// list.
        /// </summary>
        public string TTS_GetRealVoiceName(int voiceIndex)
        {
            return AudioHandlerSingleton.Instance.GetRealVoiceName(voiceIndex);
        }

        public int TTS_GetRealVoiceVersion(int voiceIndex)
        {
            return AudioHandlerSingleton.Instance.GetRealVoiceVersion(voiceIndex);
        }

        public int TTS_GetActiveVoiceIndex()
        {
            return AudioHandlerSingleton.Instance.GetActiveVoiceIndex();
        }

        public int TTS_GetVoiceCount()
        {
            return AudioHandlerSingleton.Instance.GetVoiceCount();
        }

        public bool TTS_CanAdjustSpeed()
        {
            return AudioHandlerSingleton.Instance.CanAdjustVoiceSpeed();
        }

        public void TTS_SetActiveVoice(int nVoiceIndex)
        {
            AudioHandlerSingleton.Instance.SetActiveVoice(nVoiceIndex);
        }

        public string TTS_GetNiceVoiceName(int i)
        {
            return AudioHandlerSingleton.Instance.GetNiceVoiceName(i);
        }

        #endregion

        #region SAPI (Speech API, not the old TTS controls)

        /// <summary>
        /// These setters only store values in the shared state; call SAPI_UpdateToUserSettings to
        /// push them to the speech handler.
        /// </summary>
        public void SAPI_SetEnabled(bool enabled)
        {
            AudioHandlerSingleton.Instance.SapiEnabled = enabled;
        }

        public void SAPI_SetVoiceName(string voiceName)
        {
            AudioHandlerSingleton.Instance.SapiVoiceName = voiceName;
        }

        public void SAPI_SetVoiceVersion(int version)
        {
            AudioHandlerSingleton.Instance.SapiVoiceVersion = version;
        }

        public void SAPI_SetSpeed(int speed)
        {
            AudioHandlerSingleton.Instance.SapiSpeed = speed;
        }

        #endregion

        /// <summary>
        /// Provides the stateManager with the path name to the directory where the users sound files are stored.
        /// </summary>
        public void SetMyRecordedSoundsPath(string name, string path)
        {
            // Replaces the personal library and loads its cache at once, so this call does disk
            // work.
            AudioHandlerSingleton.Instance.SetMyRecordedSoundsPath(name, path);
        }

        /// <summary>
        /// Clears the sound libraries.
        /// </summary>
        public void ClearSoundLibraries()
        {
            AudioHandlerSingleton.Instance.ClearSoundLibraries();
        }

        /// <summary>
        /// Adds the sound library.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="path">The path.</param>
        public void AddSoundLibrary(string name, string path)
        {
            // Names are not checked for duplicates; a second library with the same name is added
            // next to the first.
            AudioHandlerSingleton.Instance.AddSoundLibrary(name, path);
        }

        /// <summary>
        /// Removes the sound library.
        /// </summary>
        /// <param name="name">The name.</param>
        public void RemoveSoundLibrary(string name)
        {
            AudioHandlerSingleton.Instance.RemoveSoundLibrary(name);
        }

        /// <summary>
        /// Sets the is run view.
        /// </summary>
        /// <param name="isRunView">if set to <c>true</c> [is run view].</param>
        public void SetIsRunView(bool isRunView)
        {
            AudioHandlerSingleton.Instance.IsRunView = isRunView;
        }

        /// <summary>
        /// Reloads the sound library, do when it have been changed
        /// </summary>
        /// <param name="libraryName">Name of the library.</param>
        public void ReloadSoundLibrary(string libraryName)
        {
            // Looks in the personal library first and, if found there, skips the shared libraries.
            AudioHandlerSingleton.Instance.ReloadSoundLibrary(libraryName);
        }

        /// <summary>
        /// Called when the settings have been changed to update the user settings.
        /// </summary>
        public void SAPI_UpdateToUserSettings()
        {
            AudioHandlerSingleton.Instance.UpdateSapiUserSettings();
        }

        #region SpeakSentence related code

        /// <summary>
        /// Speak the supplied sentence using best method.
        /// Check if comAudio has it in its lib, if not check my libs, if not use TTS.
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="bWaitUntilFinished"></param>
        public void SpeakSentence(string strText, bool bWaitUntilFinished, int soundType)
        {
            // Picks which controller speaks the text from the sound type.
            AudioHandlerSingleton.Instance.SpeakSentence(strText, bWaitUntilFinished, (SoundType)soundType);
        }

        /// <summary>
        /// Returns the Sound Path of the Soundname handed.
        /// </summary>
        /// <param name="libraryName"></param>
        /// <param name="strText"></param>
        /// <returns></returns>
        public string GetSoundPath(string libraryName, string strText)
        {
            // Returns an empty string when no library with that name is loaded.
            return AudioHandlerSingleton.Instance.GetSoundPath(libraryName, strText);

        }

        public bool CanPronounceText(string text)
        {
            return AudioHandlerSingleton.Instance.CanPronounceText(text);
        }

        #endregion

        public void ClearPronunciationMap()
        {
            AudioHandlerSingleton.Instance.ClearPronunciationMap();
        }

        public void AddToPronunciationMap(string text, string altText)
        {
            // Adds to the map directly, so an entry for text already present follows the map's own
            // duplicate rules.
            AudioHandlerSingleton.Instance.AddToPronunciationMap(text, altText);
        }

        #region Audio device handling

        /// <summary>
        /// Gets the number of output devices.
        /// </summary>
        /// <returns>The output device count</returns>
        public int GetOutputDeviceCount()
        {
            // May enumerate devices first, so calling this before asking for names or ids keeps
            // indices current.
            return AudioHandlerSingleton.Instance.GetOutputDeviceCount();
        }

        /// <summary>
        /// Gets the name of the output device.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string GetOutputDeviceName(int index)
        {
            return AudioHandlerSingleton.Instance.GetOutputDeviceName(index);
        }

        /// <summary>
        /// Gets the id of the output device.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string GetOutputDeviceId(int index)
        {
            return AudioHandlerSingleton.Instance.GetOutputDeviceId(index);
        }

        public string GetWindowsDefaultCommunicationDeviceName()
        {
            return AudioHandlerSingleton.Instance.GetWindowsDefaultCommunicationDeviceName();
        }

        public string GetWindowsDefaultCommunicationDeviceId()
        {
            return AudioHandlerSingleton.Instance.GetWindowsDefaultCommunicationDeviceId();
        }

        public string GetWindowsDefaultDeviceName()
        {
            return AudioHandlerSingleton.Instance.GetWindowsDefaultDeviceName();
        }

        public string GetWindowsDefaultDeviceId()
        {
            return AudioHandlerSingleton.Instance.GetWindowsDefaultDeviceId();
        }

        /// <summary>
        /// Sets which Output device to use for this sound type.
        /// </summary>
        /// <param name="soundType">Type of the sound.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="id">The id.</param>
        /// <param name="balance">The balance.</param>
        public void SetSoundOutputDevice(int soundType, int deviceType, string id, int balance)
        {
            // Balance and device type are passed on as raw integers; their meaning is defined by
            // the selected device manager.
            AudioHandlerSingleton.Instance.SetSoundOutputDevice((SoundType)soundType, deviceType, id, balance);
        }

        /// <summary>
        /// Play a test sound to the selected device
        /// </summary>
        /// <param name="soundtype"></param>
        public void PlayTestSound(int soundtype)
        {
            // Does nothing if no device has been selected for this sound type.
            AudioHandlerSingleton.Instance.PlayTestSound((SoundType) soundtype);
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
            // Always plays centred on the device at this index, whatever balance is set for the
            // sound types.
            AudioHandlerSingleton.Instance.PlayVolumeTestSound(index);
        }

        #endregion

        /// <summary>
        /// Was there an error during the audio lib INIT?
        /// </summary>
        /// <returns></returns>
        public bool HadErrorAtInit()
        {
            return AudioState.HadErrorAtInit();
        }

        /// <summary>
        /// Sets the directory where the settings are saved.
        /// </summary>
        /// <param name="dir">The directory.</param>
        public void SetSettingsDir(string dir)
        {
            // A backslash and the "Audio" folder are appended, so pass the directory without a
            // trailing separator.
            Audio.Properties.Settings.Default.SetDirectory(dir + "\\Audio\\");
        }

        /// <summary>
        /// Enable audio jack detection
        /// </summary>
        /// <param name="enabled">Whether it should be enabled or not</param>
        public void SetAudioJackDetection(bool enabled)
        {
            // Jack detection costs CPU while enabled; the caller should turn it off when it is no
            // longer needed.
            AudioHandlerSingleton.Instance.AudioJackDetectionEnabled = enabled;
        }

        /// <summary>
        /// Gets whether the audio jack detection is enabled or not.
        /// Only functional when it is manually enabled from before.
        /// </summary>
        /// <returns>True if enabled, otherwise false.</returns>
        public bool GetAudioJackDetection()
        {
            return AudioHandlerSingleton.Instance.AudioJackDetectionEnabled;
        }

        /// <summary>
        /// Checks whether the audiojack is connected or not.
        /// </summary>
        /// <returns>True if connected, otherwise false.</returns>
        public bool IsAudioJackConnected()
        {
            return AudioHandlerSingleton.Instance.IsAudiojackConnected;
        }

        #region Observer pattern code

        /// <summary>
        /// Observers are called when the set of output devices changes after start-up.
        /// </summary>
        public void RegisterOutputDeviceObserver(IOutputDeviceObserver observer)
        {
            AudioHandlerSingleton.Instance.RegisterOutputDeviceObserver(observer);
        }

        public void UnregisterOutputDeviceObserver(IOutputDeviceObserver observer)
        {
            AudioHandlerSingleton.Instance.UnregisterOutputDeviceObserver(observer);
        }

        #endregion

        #endregion
    }

	/// <summary>
	/// Exposed to COM, so the sound type, version and device type arrive as plain ints matching the
	/// enums below.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IAudioHandlerInterface
	{
		bool PlayFromFile(string strFileName, bool bLoop, bool bWaitUntilFinished, int soundType);

		/// <summary>
		/// The address and length are raw ints describing a block of memory owned by the caller.
		/// </summary>
		bool PlayFromMemory(int adress, int length, bool bLoop, bool bWaitUntilFinished, int soundType);

		void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished, int soundType);

		bool IsPlaying(int soundType);

		void StopPlayback(int soundType);

		/// <summary>
		/// The version is an int form of the Acapela version flags.
		/// </summary>
		void SetActiveVoice(string name, int version, bool useDefaultIfNotFound);

		void SetIsOnThePhone(bool isOnThePhone);

		void ClearSoundSentences();

		void AddSoundSentence(string soundSentence);

		void PlaySoundSentences(bool revert, bool wait, int soundType);

		void TTS_Speak(string strText, bool bUsePronunciation, int soundType);

		void TTS_StopSpeaking(int soundType);

		string TTS_GetRealVoiceName(int voiceIndex);

        int TTS_GetRealVoiceVersion(int voiceIndex);

		int TTS_GetActiveVoiceIndex();

		int TTS_GetVoiceCount();

		bool TTS_CanAdjustSpeed();

		void TTS_SetActiveVoice(int nVoiceIndex);

		string TTS_GetNiceVoiceName(int i);

		void SAPI_SetEnabled(bool enabled);

		void SAPI_SetVoiceName(string voiceName);

        void SAPI_SetVoiceVersion(int version);

		void SAPI_SetSpeed(int speed);

		void SAPI_UpdateToUserSettings();

		void SetMyRecordedSoundsPath(string name, string path);

		void ClearSoundLibraries();

		void AddSoundLibrary(string name, string path);

		void RemoveSoundLibrary(string name);

		void SetIsRunView(bool isRunView);

		void ReloadSoundLibrary(string libraryName);

		void SpeakSentence(string strText, bool bWaitUntilFinished, int soundType);

		string GetSoundPath(string libraryName, string strText);

		bool CanPronounceText(string text);

		void ClearPronunciationMap();

		void AddToPronunciationMap(string text, string altText);

        int GetOutputDeviceCount();
        string GetOutputDeviceName(int index);
        string GetOutputDeviceId(int index);

        string GetWindowsDefaultCommunicationDeviceName();
        string GetWindowsDefaultCommunicationDeviceId();

        string GetWindowsDefaultDeviceName();
        string GetWindowsDefaultDeviceId();

        /// <summary>
        /// The device type and balance are ints holding OutputDeviceType and OutputDeviceBalance
        /// values.
        /// </summary>
        void SetSoundOutputDevice(int soundType, int deviceType, string id, int balance);
        void PlayTestSound(int soundtype);

		bool HadErrorAtInit();

		void SetSettingsDir(string dir);

        void SetAudioJackDetection(bool enabled);

        bool GetAudioJackDetection();

        bool IsAudioJackConnected();

        void RegisterOutputDeviceObserver(IOutputDeviceObserver observer);
        void UnregisterOutputDeviceObserver(IOutputDeviceObserver observer);

        void PlayVolumeTestSound(int index);
	}

	/// <summary>
	/// The numbers are part of the COM contract; changing them breaks callers that pass ints.
	/// AllSound is the last value.
	/// </summary>
	public enum SoundType { CommunicativeSound = 0, NotificationSound = 1, MediaSound = 2, CallsSound = 3, FeedbackSound = 4, OtherSound = 5, AllSound = 6 }
    public enum OutputDeviceType { DefaultCommunication = 0, Default = 1, Other = 2 };
    public enum OutputDeviceBalance { Left = 0, Right = 1, Center = 2 };
}
