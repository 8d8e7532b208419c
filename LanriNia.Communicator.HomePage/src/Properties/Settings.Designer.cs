namespace LanriNia.Communicator.HomePage.Properties {
    
    
    [global::System.Configuration.SettingsProviderAttribute(typeof(LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string /" +
            ">\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SelectedApplications {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SelectedApplications"]));
            }
            set {
                this["SelectedApplications"] = value;
            }
        }
        
        public void SetDirectory(string directoryPath)
        {
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            ((Utilities.Settings.CustomDirectorySettingsProvider)(this.Providers["UserProfileSettingsProvider"])).DirectoryPath = directoryPath;
            base.Reload();
        }
        public string DirectoryPath
        {
            get
            {
                return ((Utilities.Settings.CustomDirectorySettingsProvider)(this.Providers["UserProfileSettingsProvider"])).DirectoryPath;
            }
        }
    }
}
