/*
 * Holds the audio component's user-scoped settings in one shared, synchronized
 * ApplicationSettingsBase instance whose values are stored through
 * CustomDirectorySettingsProvider. Each property reads and writes the base indexer under its
 * setting name and casts the stored object back, falling back to the default given in its
 * attribute. SetDirectory points the provider at another folder and reloads, so values read
 * afterwards come from that folder.
 */
using System.Configuration;
using LanriNia.Communicator.Utilities.Settings;
using System.IO;

namespace LanriNia.Communicator.Audio.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [SettingsProvider(typeof(CustomDirectorySettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so its members can be used from several threads, and
        /// Default always returns this one instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ErrorAtInit
        {
            get
            {
                // The stored object must be a bool for this cast to work; each getter below
                // depends on the same match between a setting's type and its cast.
                return ((bool)(this["ErrorAtInit"]));
            }
            set
            {
                this["ErrorAtInit"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CEBABTTSPhoneVolume
        {
            get
            {
                return ((int)(this["CEBABTTSPhoneVolume"]));
            }
            set
            {
                this["CEBABTTSPhoneVolume"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2576980377")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long CESAPI4TTSPhoneVolume
        {
            get
            {
                return ((long)(this["CESAPI4TTSPhoneVolume"]));
            }
            set
            {
                this["CESAPI4TTSPhoneVolume"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CESAPI5TTSPhoneSound
        {
            get
            {
                return ((int)(this["CESAPI5TTSPhoneSound"]));
            }
            set
            {
                this["CESAPI5TTSPhoneSound"] = value;
            }
        }

        /// <summary>
        /// Sets the new directory into which the settings are saved.
        /// </summary>
        public void SetDirectory(string directoryPath)
        {
            // Creates the folder first if it is missing, so it exists before the provider reads
            // from it.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            ((CustomDirectorySettingsProvider)(Providers["UserProfileSettingsProvider"])).DirectoryPath = directoryPath;

            // Reload drops the in-memory values and reads them again through the provider from the
            // new folder, so unsaved changes are lost.
            Reload();
        }
        
        /// <summary>
        /// Returns the directory in which the settings are saved.
        /// </summary>
        public string DirectoryPath
        {
            get
            {
                // Reads the path from the same provider that SetDirectory changes. The cast
                // requires the provider registered as UserProfileSettingsProvider to be a
                // CustomDirectorySettingsProvider.
                return ((CustomDirectorySettingsProvider)(Providers["UserProfileSettingsProvider"])).DirectoryPath;
            }
        }
    }
}
