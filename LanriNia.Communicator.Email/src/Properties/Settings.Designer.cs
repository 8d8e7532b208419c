namespace LanriNia.Communicator.Email.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTPServer {
            get {
                return ((string)(this["SMTPServer"]));
            }
            set {
                this["SMTPServer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string POP3Server {
            get {
                return ((string)(this["POP3Server"]));
            }
            set {
                this["POP3Server"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string POP3Account {
            get {
                return ((string)(this["POP3Account"]));
            }
            set {
                this["POP3Account"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string POP3Password {
            get {
                return ((string)(this["POP3Password"]));
            }
            set {
                this["POP3Password"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EmailAddress {
            get {
                return ((string)(this["EmailAddress"]));
            }
            set {
                this["EmailAddress"] = value;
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LeaveCopyOnServer {
            get {
                return ((bool)(this["LeaveCopyOnServer"]));
            }
            set {
                this["LeaveCopyOnServer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool bRemoveFromServerAfterDays {
            get {
                return ((bool)(this["bRemoveFromServerAfterDays"]));
            }
            set {
                this["bRemoveFromServerAfterDays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int nRemoveFromServerAfterDays {
            get {
                return ((int)(this["nRemoveFromServerAfterDays"]));
            }
            set {
                this["nRemoveFromServerAfterDays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PerformAutomaticDownloadCheck {
            get {
                return ((bool)(this["PerformAutomaticDownloadCheck"]));
            }
            set {
                this["PerformAutomaticDownloadCheck"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int PerformAutomaticDownloadCheckEveryMinutes {
            get {
                return ((int)(this["PerformAutomaticDownloadCheckEveryMinutes"]));
            }
            set {
                this["PerformAutomaticDownloadCheckEveryMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartDownLoadAutomaticallyAfterCheck {
            get {
                return ((bool)(this["StartDownLoadAutomaticallyAfterCheck"]));
            }
            set {
                this["StartDownLoadAutomaticallyAfterCheck"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PlaySoundOnNewMessages {
            get {
                return ((bool)(this["PlaySoundOnNewMessages"]));
            }
            set {
                this["PlaySoundOnNewMessages"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoundFileOnNewMessages {
            get {
                return ((string)(this["SoundFileOnNewMessages"]));
            }
            set {
                this["SoundFileOnNewMessages"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddRecipientToAddressBookOnReply {
            get {
                return ((bool)(this["AddRecipientToAddressBookOnReply"]));
            }
            set {
                this["AddRecipientToAddressBookOnReply"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SMTPDemandsLogin {
            get {
                return ((bool)(this["SMTPDemandsLogin"]));
            }
            set {
                this["SMTPDemandsLogin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SMTPLoginUsingPOP3Information {
            get {
                return ((bool)(this["SMTPLoginUsingPOP3Information"]));
            }
            set {
                this["SMTPLoginUsingPOP3Information"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTPAccount {
            get {
                return ((string)(this["SMTPAccount"]));
            }
            set {
                this["SMTPAccount"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTPPassword {
            get {
                return ((string)(this["SMTPPassword"]));
            }
            set {
                this["SMTPPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowPositiveSendResultDialog {
            get {
                return ((bool)(this["ShowPositiveSendResultDialog"]));
            }
            set {
                this["ShowPositiveSendResultDialog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowNegativeSendResultDialog {
            get {
                return ((bool)(this["ShowNegativeSendResultDialog"]));
            }
            set {
                this["ShowNegativeSendResultDialog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int SMTPPort {
            get {
                return ((int)(this["SMTPPort"]));
            }
            set {
                this["SMTPPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("110")]
        public int POP3Port {
            get {
                return ((int)(this["POP3Port"]));
            }
            set {
                this["POP3Port"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int DefaultSMTPPort {
            get {
                return ((int)(this["DefaultSMTPPort"]));
            }
            set {
                this["DefaultSMTPPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("110")]
        public int DefaultPOP3Port {
            get {
                return ((int)(this["DefaultPOP3Port"]));
            }
            set {
                this["DefaultPOP3Port"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SMTPUseSSL {
            get {
                return ((bool)(this["SMTPUseSSL"]));
            }
            set {
                this["SMTPUseSSL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool POP3UseSSL {
            get {
                return ((bool)(this["POP3UseSSL"]));
            }
            set {
                this["POP3UseSSL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseShiftJisEncoding {
            get {
                return ((bool)(this["UseShiftJisEncoding"]));
            }
            set {
                this["UseShiftJisEncoding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpenAttachmentsAllowed {
            get {
                return ((bool)(this["OpenAttachmentsAllowed"]));
            }
            set {
                this["OpenAttachmentsAllowed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AskToOpenAttachemtEachTime {
            get {
                return ((bool)(this["AskToOpenAttachemtEachTime"]));
            }
            set {
                this["AskToOpenAttachemtEachTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowEmailPopup {
            get {
                return ((bool)(this["AllowEmailPopup"]));
            }
            set {
                this["AllowEmailPopup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HasRefusedDownloadInThisSession {
            get {
                return ((bool)(this["HasRefusedDownloadInThisSession"]));
            }
            set {
                this["HasRefusedDownloadInThisSession"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PathLastAttachmentAddedFrom {
            get {
                return ((string)(this["PathLastAttachmentAddedFrom"]));
            }
            set {
                this["PathLastAttachmentAddedFrom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PathLastAttachmentSavedTo {
            get {
                return ((string)(this["PathLastAttachmentSavedTo"]));
            }
            set {
                this["PathLastAttachmentSavedTo"] = value;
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
