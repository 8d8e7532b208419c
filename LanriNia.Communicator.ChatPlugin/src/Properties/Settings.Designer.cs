namespace LanriNia.Communicator.ChatPlugin.Properties {
    
    
    [global::System.Configuration.SettingsProvider(typeof(LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int NetworkType {
            get {
                return ((int)(this["NetworkType"]));
            }
            set {
                this["NetworkType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PublicUserName {
            get {
                return ((string)(this["PublicUserName"]));
            }
            set {
                this["PublicUserName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PublicUserPassword {
            get {
                return ((string)(this["PublicUserPassword"]));
            }
            set {
                this["PublicUserPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShallLoggInAutomatically {
            get {
                return ((bool)(this["ShallLoggInAutomatically"]));
            }
            set {
                this["ShallLoggInAutomatically"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveWhenLoggingIn {
            get {
                return ((bool)(this["SaveWhenLoggingIn"]));
            }
            set {
                this["SaveWhenLoggingIn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoundPathOnPendingMessage {
            get {
                return ((string)(this["SoundPathOnPendingMessage"]));
            }
            set {
                this["SoundPathOnPendingMessage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PlaySoundOnPendingMessage {
            get {
                return ((bool)(this["PlaySoundOnPendingMessage"]));
            }
            set {
                this["PlaySoundOnPendingMessage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PopupOnPendingMessage {
            get {
                return ((bool)(this["PopupOnPendingMessage"]));
            }
            set {
                this["PopupOnPendingMessage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SynthesizedSpeechOnNewMessage {
            get {
                return ((bool)(this["SynthesizedSpeechOnNewMessage"]));
            }
            set {
                this["SynthesizedSpeechOnNewMessage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PlayOtherSounds {
            get {
                return ((bool)(this["PlayOtherSounds"]));
            }
            set {
                this["PlayOtherSounds"] = value;
            }
        }
        
        public void SetDirectory(string directoryPath)
        {
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }

            ((LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)(this.Providers["UserProfileSettingsProvider"])).DirectoryPath = directoryPath;
            this.Reload();
        }

        public string DirectoryPath
        {
            get
            {
                return ((LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)(this.Providers["UserProfileSettingsProvider"])).DirectoryPath;
            }
        }
    }
}
