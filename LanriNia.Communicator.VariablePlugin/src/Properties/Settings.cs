/*
 * Application settings class that stores the plugin's two string collections, VariableNames and
 * VariableValues, in the user scope through a custom directory-based settings provider. A single
 * synchronized instance is shared through Default. SetDirectory lets the caller move the storage
 * location at run time.
 */
namespace LanriNia.Communicator.VariablePlugin.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the one shared instance so that its members
        /// can be used from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Per-user collection whose default value is the serialized form of an empty string array,
        /// so a fresh profile starts with an empty collection rather than none.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001" +
            "/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection VariableNames {
            get {
                // The indexer returns the value held under this key; the cast assumes it is a
                // StringCollection.
                return ((global::System.Collections.Specialized.StringCollection)(this["VariableNames"]));
            }
            set {
                this["VariableNames"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001" +
            "/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection VariableValues {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["VariableValues"]));
            }
            set {
                this["VariableValues"] = value;
            }
        }
        
		/// <summary>
		/// Saves the current values to the old location first, then points the provider at the new
		/// directory and reloads. This order keeps unsaved changes from being lost. After the call,
		/// the values come from whatever is stored in the new directory.
		/// </summary>
		public void SetDirectory(string directoryPath)
		{
			this.Save();
			((Utilities.Settings.CustomDirectorySettingsProvider)this.Providers["UserProfileSettingsProvider"]).DirectoryPath = directoryPath;
			this.Reload();
		}
    }
}
