namespace LanriNia.Communicator.ContactsPlugin.Properties {


    [global::System.Configuration.SettingsProviderAttribute(typeof(global::LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName {
            get {
                return ((string)(this["UserName"]));
            }
            set {
                this["UserName"] = value;
            }
        }

        /// <summary>
        /// Sets the Directory Path
        /// </summary>
        /// <param name="directoryPath">Path of the profile directory</param>
        public void SetDirectory(string directoryPath)
        {
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }

            ((global::LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)this.Providers["UserProfileSettingsProvider"]).DirectoryPath = directoryPath;
            this.Reload();
        }

        /// <summary>
        /// Returns the path of the Directory for these settings.
        /// </summary>
        public string DirectoryPath
        {
            get
            {
                return ((global::LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)this.Providers["UserProfileSettingsProvider"]).DirectoryPath;
            }
        }
    }
}
