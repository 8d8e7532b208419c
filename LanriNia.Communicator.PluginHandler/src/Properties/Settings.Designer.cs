namespace LanriNia.Communicator.PluginHandler.Properties {
    
    
    /// <summary>
    /// The script and button type editors' settings: which plug-ins are known and shown, the
    /// recently used commands and the simple or full view. Stored by the custom directory provider
    /// in the folder that SetDirectory names.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001" +
            "/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection AllPlugins {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["AllPlugins"]));
            }
            set {
                this["AllPlugins"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001" +
            "/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection SelectedPlugins {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SelectedPlugins"]));
            }
            set {
                this["SelectedPlugins"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001" +
            "/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection LastUsed {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["LastUsed"]));
            }
            set {
                this["LastUsed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SimpleCommand {
            get {
                return ((bool)(this["SimpleCommand"]));
            }
            set {
                this["SimpleCommand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SimpleButtonType {
            get {
                return ((bool)(this["SimpleButtonType"]));
            }
            set {
                this["SimpleButtonType"] = value;
            }
        }
        
        public void SetDirectory(string directoryPath)
        {
            this.Save();
            ((LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)this.Providers["UserProfileSettingsProvider"]).DirectoryPath = directoryPath;
            this.Reload();
        }
    }
}
