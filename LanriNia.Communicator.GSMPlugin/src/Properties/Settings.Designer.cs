namespace LanriNia.Communicator.GSMPlugin.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ComPort {
            get {
                return ((int)(this["ComPort"]));
            }
            set {
                this["ComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DeletingMessagesAction {
            get {
                return ((int)(this["DeletingMessagesAction"]));
            }
            set {
                this["DeletingMessagesAction"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public decimal DeletingMessagesPercentage {
            get {
                return ((decimal)(this["DeletingMessagesPercentage"]));
            }
            set {
                this["DeletingMessagesPercentage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstRun {
            get {
                return ((bool)(this["FirstRun"]));
            }
            set {
                this["FirstRun"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GreetingSoundFile {
            get {
                return ((string)(this["GreetingSoundFile"]));
            }
            set {
                this["GreetingSoundFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HasInsertedWelcomeMessage {
            get {
                return ((bool)(this["HasInsertedWelcomeMessage"]));
            }
            set {
                this["HasInsertedWelcomeMessage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::LanriNia.Communicator.GSMPlugin.Properties.GreetingMode IncommingCallGreetingMode {
            get {
                return ((global::LanriNia.Communicator.GSMPlugin.Properties.GreetingMode)(this["IncommingCallGreetingMode"]));
            }
            set {
                this["IncommingCallGreetingMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InformOnSuccesSMSSend {
            get {
                return ((bool)(this["InformOnSuccesSMSSend"]));
            }
            set {
                this["InformOnSuccesSMSSend"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogCommunication {
            get {
                return ((bool)(this["LogCommunication"]));
            }
            set {
                this["LogCommunication"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LogLevel {
            get {
                return ((int)(this["LogLevel"]));
            }
            set {
                this["LogLevel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MessagePreview {
            get {
                return ((bool)(this["MessagePreview"]));
            }
            set {
                this["MessagePreview"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PlaySoundOnNewMessage {
            get {
                return ((bool)(this["PlaySoundOnNewMessage"]));
            }
            set {
                this["PlaySoundOnNewMessage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PromptOutboxOnConnect {
            get {
                return ((bool)(this["PromptOutboxOnConnect"]));
            }
            set {
                this["PromptOutboxOnConnect"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RingOnCall {
            get {
                return ((bool)(this["RingOnCall"]));
            }
            set {
                this["RingOnCall"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RingOnOutgoingCall {
            get {
                return ((bool)(this["RingOnOutgoingCall"]));
            }
            set {
                this["RingOnOutgoingCall"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoundFileOnNewMessage {
            get {
                return ((string)(this["SoundFileOnNewMessage"]));
            }
            set {
                this["SoundFileOnNewMessage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoundFileOnRingIn {
            get {
                return ((string)(this["SoundFileOnRingIn"]));
            }
            set {
                this["SoundFileOnRingIn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoundFileOnRingOut {
            get {
                return ((string)(this["SoundFileOnRingOut"]));
            }
            set {
                this["SoundFileOnRingOut"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TelephonyEnabled {
            get {
                return ((bool)(this["TelephonyEnabled"]));
            }
            set {
                this["TelephonyEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WelcomeMessageAction {
            get {
                return ((int)(this["WelcomeMessageAction"]));
            }
            set {
                this["WelcomeMessageAction"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WelcomeMessageText {
            get {
                return ((string)(this["WelcomeMessageText"]));
            }
            set {
                this["WelcomeMessageText"] = value;
            }
        }
        
        /// <summary>
        /// The folder the settings are kept in, as last set by SetDirectory.
        /// </summary>
        public string DirectoryPath {
            get {
                return ((LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)this.Providers["UserProfileSettingsProvider"]).DirectoryPath;
            }
        }
        
        /// <summary>
        /// Saves to the current folder, then reads the settings kept in directoryPath.
        /// </summary>
        public void SetDirectory(string directoryPath) {
            this.Save();
            ((LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)this.Providers["UserProfileSettingsProvider"]).DirectoryPath = directoryPath;
            this.Reload();
        }
    }
}
