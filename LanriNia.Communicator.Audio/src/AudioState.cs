using System.Collections.Generic;
using LanriNia.Communicator.Audio.RecordedSound;
using LanriNia.Communicator.Audio.Properties;
using LanriNia.Communicator.Audio.TTS;

namespace LanriNia.Communicator.Audio
{
    /// <summary>
    /// Maintains the state about the sound play method and library.
    /// </summary>
    internal class AudioState
    {
        public AudioState()
        {
            // Default settings
            IsRunView = true;
            // Defaults used until the host sets voice, speed and run-view mode; the voice version
            // keeps its enum default.
            SapiEnabled = true;
            VoiceName = "Anna";
            // The map and the library list are created here so neither is ever null after
            // construction; the personal library stays null until a path is set.
            PronunciationMap = new PronunciationMap();
            SoundLibraryList = new List<SoundLibrary>();
        }

        /// <summary>
        /// Gets the language id for english US.
        /// </summary>
        /// <value>The language id.</value>
        internal static int LanguageUsEnglish
        {
            get
            {
                // A fixed language id; nothing here maps it to a locale.
                return 1;
            }
        }

        /// <summary>
        /// Should it remove html from runview?
        /// </summary>
        /// <value><c>true</c> if [is run view]; otherwise, <c>false</c>.</value>
        internal bool IsRunView
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [sapi enabled].
        /// </summary>
        /// <value><c>true</c> if [sapi enabled]; otherwise, <c>false</c>.</value>
        internal bool SapiEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the voice.
        /// </summary>
        /// <value>The name of the voice.</value>
        internal string VoiceName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the voice version.
        /// </summary>
        /// <value>The voice version.</value>
        public AcapelaHandler.AcapelaVersion VoiceVersion 
        { 
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the speed.
        /// </summary>
        /// <value>The speed.</value>
        internal int Speed
        {
            get;
            set;
        }

        /// <summary>
        /// Is wanted directory where the sound files are to be stored. ex: C:\Program Files\...\Audio\RecordedSound\
        /// </summary>
        /// <value>The name of the path.</value>
        internal string PathName
        {
            get;
            set;
        }

        /// <summary>
        /// Audio library with current customer custom sound files.
        /// </summary>
        /// <value>My recorded sounds.</value>
        internal SoundLibrary MyRecordedSounds
        {
            get;
            set;
        }

        /// <summary>
        /// Collection of sound libraries - used by companies to store their custom records, enables grouping of sound files.
        /// </summary>
        /// <value>The sound library list.</value>
        internal List<SoundLibrary> SoundLibraryList
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the pronunciation map.
        /// </summary>
        /// <value>The pronunciation map.</value>
        internal PronunciationMap PronunciationMap
        {
            get;
            // The map can only be replaced from inside this class; callers change its entries
            // instead.
            private set;
        }

        /// <summary>
        /// Whether the audio library has gone through INIT successfully or not.
        /// </summary>
        /// <returns></returns>
        internal static bool HadErrorAtInit()
        {
            // Read from saved settings, so an error flag from an earlier run stays in force until
            // reset.
            return Audio.Properties.Settings.Default.ErrorAtInit;
        }

        /// <summary>
        /// Sets whether there was an error during INIT or not.
        /// </summary>
        /// <param name="p"></param>
        internal static void SetErrorAtInit(bool p)
        {
            Audio.Properties.Settings.Default.ErrorAtInit = p;
            // Saved at once so the flag survives a crash in the same run.
            Audio.Properties.Settings.Default.Save();
        }
    }
}
