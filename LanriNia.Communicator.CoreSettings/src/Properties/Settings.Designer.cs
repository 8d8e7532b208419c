namespace LanriNia.Communicator.CoreSettings.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EyeTrackingProfile {
            get {
                return ((string)(this["EyeTrackingProfile"]));
            }
            set {
                this["EyeTrackingProfile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tobii.TecSDK.TrayClient.ShowSettings")]
        public string TobiiEyeControlOptionsShowSettingsBroadcastMessageV10 {
            get {
                return ((string)(this["TobiiEyeControlOptionsShowSettingsBroadcastMessageV10"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-ShowSettings")]
        public string TobiiEyeControlOptionsShowParameter {
            get {
                return ((string)(this["TobiiEyeControlOptionsShowParameter"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tobii.TecSDK.EyeControlOptions.ShowSettings")]
        public string TobiiEyeControlOptionsShowSettingsBroadcastMessageV20 {
            get {
                return ((string)(this["TobiiEyeControlOptionsShowSettingsBroadcastMessageV20"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EyeTrackerPreventReselection {
            get {
                return ((bool)(this["EyeTrackerPreventReselection"]));
            }
            set {
                this["EyeTrackerPreventReselection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EyeTrackerShowPreventReselectionArea {
            get {
                return ((bool)(this["EyeTrackerShowPreventReselectionArea"]));
            }
            set {
                this["EyeTrackerShowPreventReselectionArea"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int EyeTrackerPreventReselectionAreaScaleFactor {
            get {
                return ((int)(this["EyeTrackerPreventReselectionAreaScaleFactor"]));
            }
            set {
                this["EyeTrackerPreventReselectionAreaScaleFactor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int EyeTrackerPreventReselectionAreaMaxSize {
            get {
                return ((int)(this["EyeTrackerPreventReselectionAreaMaxSize"]));
            }
            set {
                this["EyeTrackerPreventReselectionAreaMaxSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EyeTrackerClearPreventAreaOnPageChange {
            get {
                return ((bool)(this["EyeTrackerClearPreventAreaOnPageChange"]));
            }
            set {
                this["EyeTrackerClearPreventAreaOnPageChange"] = value;
            }
        }
        
        public void SetDirectory(string directoryPath)
        {
            if (!System.IO.Directory.Exists(directoryPath))
                System.IO.Directory.CreateDirectory(directoryPath);
            ((LanriNia.Communicator.Utilities.Settings.CustomDirectorySettingsProvider)(this.Providers["UserProfileSettingsProvider"])).DirectoryPath = directoryPath;
            Reload();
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
