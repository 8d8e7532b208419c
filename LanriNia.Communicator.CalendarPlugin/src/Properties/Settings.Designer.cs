namespace LanriNia.Communicator.CalendarPlugin.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Configuration.SettingsProviderAttribute(typeof(LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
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
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TopAppointmentID {
            get {
                return ((int)(this["TopAppointmentID"]));
            }
            set {
                this["TopAppointmentID"] = value;
            }
        }

        public void SetDirectory(string directoryPath)
        {
            ((LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)Providers["UserProfileSettingsProvider"]).DirectoryPath = directoryPath;
            Reload();

            if (ReminderSoundPath == "-1")
            {
                ReminderSoundPath = DefaultReminderSoundPath;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Path {
            get {
                return ((string)(this["Path"]));
            }
            set {
                this["Path"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public string ReminderSoundPath
        {
            get
            {
                return ((string)(this["ReminderSoundPath"]));
            }
            set
            {
                this["ReminderSoundPath"] = value;
            }
        }

        string _defaultReminderSound = "0";

        internal string DefaultReminderSoundPath
        {
            get
            {
                if (_defaultReminderSound == "0")
                {
                    LoadDefaultReminderSoundPath();
                }

                return _defaultReminderSound;
            }
        }

        internal void LoadDefaultReminderSoundPath()
        {
            string s = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.System);
            System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(System.IO.Path.Combine(s, ".."));
            string mediaFolder = directory.FullName + "\\Media";
            System.IO.FileInfo fileCommunicator = new System.IO.FileInfo(mediaFolder + "\\notify.wav");
            System.IO.FileInfo fileWin = new System.IO.FileInfo(mediaFolder + "\\notify.wav");

            if (fileCommunicator.Exists)
            {
                _defaultReminderSound = fileCommunicator.FullName;
            }
            else if (fileWin.Exists)
            {
                _defaultReminderSound = fileWin.FullName;
            }
            else
            {
                _defaultReminderSound = "";
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AppointmentPicturePath {
            get {
                return ((string)(this["AppointmentPicturePath"]));
            }
            set {
                this["AppointmentPicturePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedHolidaysListName {
            get {
                return ((string)(this["SelectedHolidaysListName"]));
            }
            set {
                this["SelectedHolidaysListName"] = value;
            }
        }
    }
}
