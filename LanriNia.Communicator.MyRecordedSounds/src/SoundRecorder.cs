/*
 * Records a sound from an input device into memory, plays either that recording or the file at
 * SoundFilePath, and saves the recording to disk. PlaybackMode chooses which of the two hosted
 * components each start, stop and progress call uses. StopRecording switches to Memory and flags
 * the sound as unsaved; Save, CheckForValidFile and a successful load in LoadSoundFromText switch
 * back to File. PlayerState and SoundDuration assignments raise OnStateChanged when it has
 * subscribers. The hosted SoundRecorderControl feeds duration and playback-done events back into
 * UpdateDuration and UpdateSoundPlaybackDone.
 */
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.MyRecordedSounds.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.MyRecordedSounds {
    public class SoundRecorder {
        private readonly AudioDjWrapper _mediaPlayer;
        private SoundRecorderControl _soundRecorderControl;
        private State _playerState;
        private PlaybackMode _playerMode;
        /// <summary>
        /// Set by StopRecording and cleared by Save. While it is true, LoadSoundFromText reports
        /// the in-memory recording's duration instead of loading the file.
        /// </summary>
        private bool _soundNeedsSaving;
        private double _soundDuration;
        private string _soundDurationText;
        private string _soundFilePath;
        internal delegate void StateChangedEventHandler();
        internal event StateChangedEventHandler OnStateChanged;
        /// <summary>
        /// Sets up player 0 on the given output device and registers its wrapper with the shared
        /// output device handler. It then initialises the recorder and picks a WAV encode mode.
        /// Only after that does it store the path, set the starting state and mode, and subscribe
        /// to the control's duration and done events.
        /// </summary>
        public SoundRecorder(string outputDeviceId, OutputDeviceType deviceType, OutputDeviceBalance balance, string soundFilePath) {
            this._safeStringCoder = new UnicodeSafeStringCoder();
            this._soundRecorderControl = new SoundRecorderControl();
            this._soundRecorderControl.audioDjStudio.InitSoundSystem(1);
            this._mediaPlayer = new AudioDjWrapper(this._soundRecorderControl.audioDjStudio, AudioHandlerSingleton.Instance.OutputDeviceHandler);
            this._mediaPlayer.SetOutputDeviceFromSettings(deviceType, outputDeviceId, balance);
            AudioHandlerSingleton.Instance.OutputDeviceHandler.AddDependentAudioDjWrapper(this._mediaPlayer);
            this._soundRecorderControl.audioSoundRecorder.InitRecorder(0, -1);
            // Scans the WAV encode modes for the first one whose description contains both "PCM"
            // and "16". On that match numberOfBits becomes 16, which makes the numberOfBits < 16
            // test fail for every later mode.
            short encoderLength = this._soundRecorderControl.audioSoundRecorder.EncodeFormats.WAV.GetEncodeModesCount();
            AudioSoundRecorder.enumWavEncodeModes id = 0;
            short numberOfBits = 8;
            for (short encoderCount = 0; encoderCount < encoderLength; encoderCount++) {
                string encoderName = this._soundRecorderControl.audioSoundRecorder.EncodeFormats.WAV.GetEncodeModeDesc(encoderCount);
                if (encoderName.Contains("PCM") && encoderName.Contains("16") && numberOfBits < 16) {
                    id = (AudioSoundRecorder.enumWavEncodeModes)encoderCount;
                    numberOfBits = 16;
                }
            }

            // Only when such a mode was found is the encoder switched to it, with a custom
            // resample of 44100 and 1 channel. Otherwise the recorder keeps its default WAV
            // settings.
            if (numberOfBits > 8) {
                this._soundRecorderControl.audioSoundRecorder.EncodeFormats.ResampleMode = 0;
                this._soundRecorderControl.audioSoundRecorder.EncodeFormats.WAV.EncodeMode = id;
                this._soundRecorderControl.audioSoundRecorder.EncodeFormats.ResampleCustomFrequency = 44100;
                this._soundRecorderControl.audioSoundRecorder.EncodeFormats.ResampleCustomChannels = 1;
            }

            this._soundFilePath = soundFilePath;
            // These assignments go through the property setters, but OnStateChanged can have no
            // subscribers yet inside the constructor.
            this.PlayerState = State.Initial;
            this.PlayerMode = PlaybackMode.File;

            this._soundRecorderControl.DurationUpdate += this.UpdateDuration;
            this._soundRecorderControl.SoundDoneUpdate += this.UpdateSoundPlaybackDone;
        }

        //Helps with special char
        private UnicodeSafeStringCoder _safeStringCoder;

        /// <summary>
        /// Every assignment raises OnStateChanged, even when the new value equals the old one.
        /// </summary>
        public State PlayerState {
            get { return _playerState; }
            set {
                _playerState = value;
                if (this.OnStateChanged != null)
                    this.OnStateChanged();
            }
        }

        private PlaybackMode PlayerMode {
            get { return _playerMode; }
            set { _playerMode = value; }
        }

        public double SoundDuration {
            get { return _soundDuration; }
            set {
                this._soundDuration = value;
                // Builds the display text by putting the value into the %1% placeholder of the
                // Seconds resource. For example, 12.5 replaces "%1%" with "12.5", using
                // current-culture formatting.
                this._soundDurationText = MyRecordedSoundsResource.Seconds;
                this._soundDurationText = this._soundDurationText.Replace("%1%", string.Format("{0}", this._soundDuration));
                if (this.OnStateChanged != null)
                    this.OnStateChanged();
            }
        }

        public string SoundDurationText {
            get { return this._soundDurationText; }
            set { this._soundDurationText = value; }
        }

        public string SoundFilePath {
            get { return this._soundFilePath; }
            set { this._soundFilePath = value; }
        }

        //Find out if a file path has been selected and if the sound can be loaded from it
        public void CheckForValidFile() {
            // An existing file moves the recorder to Normal in File mode. A missing file only
            // resets the state to Initial and leaves the playback mode unchanged.
            if (System.IO.File.Exists(this._soundFilePath)) {
                this.PlayerState = State.Normal;
                this.PlayerMode = PlaybackMode.File;
            } else
                this.PlayerState = State.Initial;
        }

        //Tries to load sound from file and sets the duration text from its length, otherwise sets it to ""
        public void LoadSoundFromText() {
            string soundDurationText;
            // Three cases. An existing file with no unsaved recording is loaded into player 0, and
            // its formatted duration is cut to its first eight characters; a failed load shows an
            // error and gives empty text. An unsaved recording with a non-empty player reports the
            // recorder's own formatted duration. Anything else gives empty text.
            if (System.IO.File.Exists(_soundFilePath) && !this._soundNeedsSaving) {
                string filepathTemp = _safeStringCoder.GetUnicodeSafeString(this._soundFilePath);
                AudioDjStudio.enumErrorCodes error = this._soundRecorderControl.audioDjStudio.LoadSound(0, filepathTemp);
                if (error != AudioDjStudio.enumErrorCodes.SOUNDDJ_OK) {
                    ExceptionHandler.ShowErrorDialog("Failed loading song, UpdateTextBoxes");
                    soundDurationText = "";
                } else {
                    string duration = this._soundRecorderControl.audioDjStudio.GetFormattedSoundDuration(0);
                    soundDurationText = duration.Substring(0, 8);
                    PlayerMode = PlaybackMode.File;
                }
            } else if (this._soundRecorderControl.audioDjStudio.GetPlayerStatus(0) != AudioDjStudio.enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_EMPTY && this._soundNeedsSaving)
                soundDurationText = this._soundRecorderControl.audioSoundRecorder.RecordedSound.GetFormattedDuration(true, false);
            else
                soundDurationText = "";

            // An empty duration leaves SoundDurationText empty, rather than a Seconds text with
            // nothing substituted.
            if (soundDurationText != "") {
                this._soundDurationText = MyRecordedSoundsResource.Seconds;
                this._soundDurationText = this._soundDurationText.Replace("%1%", soundDurationText);
            } else
                this._soundDurationText = "";
        }

        /// <summary>
        /// PlayerState becomes Playing only when the chosen start call reports success; on failure
        /// the state is left as it was.
        /// </summary>
        public bool StartPlayback() {
            bool success;
            if (this.PlayerMode == PlaybackMode.Memory)
                success = this.StartMemoryPlayback();
            else
                success = this.StartFilePlayback();

            if (success)
                this.PlayerState = State.Playing;
            return success;
        }

        private bool StartMemoryPlayback() { return this._soundRecorderControl.audioSoundRecorder.RecordedSound.Play() == AudioSoundRecorder.enumErrorCodes.SOUNDREC_OK; }

        //Starts playback using the AudioDJStudio, loading sound from current file.
        private bool StartFilePlayback() {
            //Load the file into AudioDJSettings player.
            if (System.IO.File.Exists(this._soundFilePath)) {
                // The path passes through the Unicode-safe coder before it reaches LoadSound, in
                // the same way as in LoadSoundFromText.
                string filepathTemp = _safeStringCoder.GetUnicodeSafeString(this._soundFilePath);
                AudioDjStudio.enumErrorCodes error = this._soundRecorderControl.audioDjStudio.LoadSound(0, filepathTemp);
                if (error != AudioDjStudio.enumErrorCodes.SOUNDDJ_OK) {
                    ExceptionHandler.ShowErrorDialog("Failed loading song, StartPlayFromFile");
                    return false;
                }
                // The return value reflects only the existence check and the load result;
                // PlaySound's outcome does not change it.
                this._soundRecorderControl.audioDjStudio.PlaySound(0);
                return true;
            } else
                ExceptionHandler.ShowErrorDialog("File does not exist, StartPlayFromFile");

            return false;
        }

        public bool StopPlayback() {
            // The state is set to Normal before the stop call, so it is Normal even when the
            // memory stop reports failure.
            this.PlayerState = State.Normal;
            if (this.PlayerMode == PlaybackMode.Memory)
                return this.StopMemoryPlayback();
            else
                return this.StopFilePlayback();
        }

        private bool StopMemoryPlayback() { return this._soundRecorderControl.audioSoundRecorder.RecordedSound.Stop() == AudioSoundRecorder.enumErrorCodes.SOUNDREC_OK; }

        private bool StopFilePlayback() {
            // StopSound is called only when player 0 is not already stopped, and the method
            // returns true in both cases.
            if (this._soundRecorderControl.audioDjStudio.GetPlayerStatus(0) != AudioDjStudio.enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_STOPPED)
                this._soundRecorderControl.audioDjStudio.StopSound(0);
            return true;
        }

        //Ends recording. Sound is stored in memory, and not in file. use Save to save it to file.
        public void StopRecording() {
            this._soundRecorderControl.audioSoundRecorder.RecorderStop();
            // From here until Save, playback, progress and LoadSoundFromText use the recorder's
            // in-memory sound rather than the file.
            this._soundNeedsSaving = true;
            this.PlayerState = State.Normal;
            this.PlayerMode = PlaybackMode.Memory;
        }

        //Starts recording from the input device
        public void StartRecording() {
            // The state goes to Recording first. Then the previous in-memory recording is freed
            // and player 0 is closed before capture starts.
            this.PlayerState = State.Recording;
            this._soundRecorderControl.audioSoundRecorder.RecordedSound.FreeMemory();
            this._soundRecorderControl.audioDjStudio.CloseSound(0);
            this._soundRecorderControl.audioSoundRecorder.StartFromInputDevice("");
        }

        //Saves sound from memory to file
        public bool Save(string path) {
            // Player 0 is closed before anything else, even when there is nothing to save.
            this._soundRecorderControl.audioDjStudio.CloseSound(0);
            // Returns false without writing when no recording is waiting to be saved.
            if (this._soundNeedsSaving) {
                if (System.IO.File.Exists(path)) {
                    // An existing target file is deleted first. If the delete throws, the
                    // exception is shown and saving carries on.
                    try { System.IO.File.Delete(path); } catch (System.Exception e) { ExceptionHandler.ShowException(e); }
                }

                // Encoding to ASCII and back turns each non-ASCII character into '?', so a path
                // containing, for example, 'ö' no longer matches. Such a path is written to a
                // temporary file, which is then moved to the target, instead of being passed to
                // SaveToDisk directly.
                string checkingPath = System.Text.Encoding.ASCII.GetString(System.Text.Encoding.ASCII.GetBytes(path));
                if (checkingPath == path)
                    this._soundRecorderControl.audioSoundRecorder.RecordedSound.SaveToDisk(path);
                else {
                    string tempPath = System.IO.Path.GetTempFileName();
                    this._soundRecorderControl.audioSoundRecorder.RecordedSound.SaveToDisk(tempPath);
                    System.IO.File.Move(tempPath, path);
                }

                // After writing, the recording memory is freed and the mode returns to File, so
                // the saved file is what plays next.
                this._soundRecorderControl.audioSoundRecorder.RecordedSound.FreeMemory();
                this._soundNeedsSaving = false;
                this.PlayerMode = PlaybackMode.File;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only Playing and Recording report progress; Initial and Normal return 0.
        /// </summary>
        public int GetProgressInPercentage() {
            if (this.PlayerState == State.Playing)
                return this.GetProgressInPercentageIsPlaying();
            else if (this.PlayerState == State.Recording)
                return this.GetProgressInPercentageIsRecording();
            else
                return 0;
        }

        private int GetProgressInPercentageIsRecording() {
            int percentage = 0;
            // While recording, progress is the duration in seconds times 1.8, truncated and capped
            // at 100. For example, 30 s gives 54, and from about 55.6 s on the result is 100.
            int recordedTime = (int)(this.SoundDuration * 1.8);

            if (recordedTime < 100)
                percentage = recordedTime;
            else
                percentage = 100;

            return percentage;
        }

        private int GetProgressInPercentageIsPlaying() {
            if (this.PlayerMode == PlaybackMode.Memory)
                return this.GetProgressInPercentageFromMemory();
            else
                return this.GetProgressInPercentageFromFile();
        }

        private int GetProgressInPercentageFromFile() {
            int percentage = 0;
            // Returns 0 unless player 0 reports that it is playing.
            if (this._soundRecorderControl.audioDjStudio.GetPlayerStatus(0) == AudioDjStudio.enumPlayerStatus.SOUNDDJ_PLAYERSTATUS_PLAYING)
                percentage = this._soundRecorderControl.audioDjStudio.GetCurrentPercentage(0);
            return percentage;
        }

        private int GetProgressInPercentageFromMemory() {
            AudioSoundRecorder.RecordedSoundMan sound = this._soundRecorderControl.audioSoundRecorder.RecordedSound;
            int dur = sound.GetDuration();
            // Integer percentage of position over duration: position 1500 of duration 6000 gives
            // 25. A duration of 0 returns 0 instead of dividing.
            if (this.PlayerState == State.Playing && dur > 0)
                return 100 * sound.GetPlaybackPosition() / sound.GetDuration();
            else
                return 0;
        }

        //Set the playerstate to normal when Recorder is done playing sound
        private void UpdateSoundPlaybackDone() { this.PlayerState = State.Normal; }

        //Gets the time the Recorder has recorded and updates screen
        private void UpdateDuration(double _duration) {
            // The reported value is divided by 1000, so 45000 becomes 45, and that scaled value
            // feeds both the Seconds text and the 600 limit.
            if (_duration != 0)
                _duration /= 1000;

            // Setting SoundDuration raises OnStateChanged. Once the value passes 600,
            // StopRecording runs, which flags the sound unsaved and switches to Memory mode.
            this.SoundDuration = _duration;

            //10 minutesRecording time exeded
            if (_duration > 600)
                this.StopRecording();
        }

        //Represents the state of the SoundRecorder
        public enum State {
            Initial,
            Recording,
            Playing,
            Normal
        }

        /// <summary>
        /// Memory plays the recorder's in-memory sound; File loads SoundFilePath into player 0 and
        /// plays it from there.
        /// </summary>
        private enum PlaybackMode {
            Memory,
            File
        }
    }
}
