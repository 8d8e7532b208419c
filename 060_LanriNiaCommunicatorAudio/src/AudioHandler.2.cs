using AudioDjStudio;
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.PcmFormatConverter;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.Audio.Recording;
using LanriNia.Communicator.Audio.TTS;


namespace LanriNia.Communicator.Audio
{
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
