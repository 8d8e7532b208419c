namespace LanriNia.Communicator.PictureViewer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3" +
            ".org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g />\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection WatchDirs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["WatchDirs"]));
            }
            set {
                this["WatchDirs"] = value;
            }
        }

        public void SetDirectory(string directoryPath)
        {
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            ((Utilities.Settings.CustomDirectorySettingsProvider)(Providers[@"UserProfileSettingsProvider"])).DirectoryPath = directoryPath;
            Reload();
        }

        public string DirectoryPath
        {
            get
            {
                return ((Utilities.Settings.CustomDirectorySettingsProvider)(Providers[@"UserProfileSettingsProvider"])).DirectoryPath;
            }
        }
    }
}
