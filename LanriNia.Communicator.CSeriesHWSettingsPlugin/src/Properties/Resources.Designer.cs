namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BacklightGroupName {
            get {
                return ResourceManager.GetString("BacklightGroupName", resourceCulture);
            }
        }
        
        internal static string BacklightLevelCommanDetailsDecrease {
            get {
                return ResourceManager.GetString("BacklightLevelCommanDetailsDecrease", resourceCulture);
            }
        }
        
        internal static string BacklightLevelCommanDetailsIncrease {
            get {
                return ResourceManager.GetString("BacklightLevelCommanDetailsIncrease", resourceCulture);
            }
        }
        
        internal static string BacklightLevelCommandDescription {
            get {
                return ResourceManager.GetString("BacklightLevelCommandDescription", resourceCulture);
            }
        }
        
        internal static string BacklightLevelCommandDetailsAbsolute {
            get {
                return ResourceManager.GetString("BacklightLevelCommandDetailsAbsolute", resourceCulture);
            }
        }
        
        internal static string BacklightLevelCommandName {
            get {
                return ResourceManager.GetString("BacklightLevelCommandName", resourceCulture);
            }
        }
        
        internal static string BacklightLevelStatusButtonDescription {
            get {
                return ResourceManager.GetString("BacklightLevelStatusButtonDescription", resourceCulture);
            }
        }
        
        internal static string BacklightLevelStatusButtonName {
            get {
                return ResourceManager.GetString("BacklightLevelStatusButtonName", resourceCulture);
            }
        }
        
        internal static string BacklightLevelStatusButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("BacklightLevelStatusButtonTypeSetupViewText", resourceCulture);
            }
        }
        
        internal static string ButtonHiddenIfFeatureSupported {
            get {
                return ResourceManager.GetString("ButtonHiddenIfFeatureSupported", resourceCulture);
            }
        }
        
        internal static string ButtonShownIfFeatureSupported {
            get {
                return ResourceManager.GetString("ButtonShownIfFeatureSupported", resourceCulture);
            }
        }
        
        internal static string ButtonVisibleIfOnDevice {
            get {
                return ResourceManager.GetString("ButtonVisibleIfOnDevice", resourceCulture);
            }
        }
        
        internal static string CSeriesDeviceName {
            get {
                return ResourceManager.GetString("CSeriesDeviceName", resourceCulture);
            }
        }
        
        internal static string CopyFeatureSupportToVariableCommandDescription {
            get {
                return ResourceManager.GetString("CopyFeatureSupportToVariableCommandDescription", resourceCulture);
            }
        }
        
        internal static string CopyFeatureSupportToVariableCommandName {
            get {
                return ResourceManager.GetString("CopyFeatureSupportToVariableCommandName", resourceCulture);
            }
        }
        
        internal static string DeviceGroupName {
            get {
                return ResourceManager.GetString("DeviceGroupName", resourceCulture);
            }
        }
        
        internal static string DeviceVisibilityButtonDescription {
            get {
                return ResourceManager.GetString("DeviceVisibilityButtonDescription", resourceCulture);
            }
        }
        
        internal static string DeviceVisibilityButtonName {
            get {
                return ResourceManager.GetString("DeviceVisibilityButtonName", resourceCulture);
            }
        }
        
        internal static string FeatureSupportVisibilityButtonDescription {
            get {
                return ResourceManager.GetString("FeatureSupportVisibilityButtonDescription", resourceCulture);
            }
        }
        
        internal static string FeatureSupportVisibilityButtonName {
            get {
                return ResourceManager.GetString("FeatureSupportVisibilityButtonName", resourceCulture);
            }
        }
        
        internal static string GenericPcDeviceName {
            get {
                return ResourceManager.GetString("GenericPcDeviceName", resourceCulture);
            }
        }
        
        internal static string ISeriesDeviceName {
            get {
                return ResourceManager.GetString("ISeriesDeviceName", resourceCulture);
            }
        }
        
        internal static string MessageSoundSettingsProblem {
            get {
                return ResourceManager.GetString("MessageSoundSettingsProblem", resourceCulture);
            }
        }
        
        internal static string OpenDeviceOptionsCommandDescription {
            get {
                return ResourceManager.GetString("OpenDeviceOptionsCommandDescription", resourceCulture);
            }
        }
        
        internal static string OpenDeviceOptionsCommandName {
            get {
                return ResourceManager.GetString("OpenDeviceOptionsCommandName", resourceCulture);
            }
        }
        
        internal static string OpenSettingsPageCommandDescription {
            get {
                return ResourceManager.GetString("OpenSettingsPageCommandDescription", resourceCulture);
            }
        }
        
        internal static string OpenSettingsPageCommandName {
            get {
                return ResourceManager.GetString("OpenSettingsPageCommandName", resourceCulture);
            }
        }
        
        internal static string P10DeviceName {
            get {
                return ResourceManager.GetString("P10DeviceName", resourceCulture);
            }
        }
        
        internal static string PluginDescription {
            get {
                return ResourceManager.GetString("PluginDescription", resourceCulture);
            }
        }
        
        internal static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        internal static string SelectableIfWLanOffButtonDescription {
            get {
                return ResourceManager.GetString("SelectableIfWLanOffButtonDescription", resourceCulture);
            }
        }
        
        internal static string SelectableIfWLanOffButtonName {
            get {
                return ResourceManager.GetString("SelectableIfWLanOffButtonName", resourceCulture);
            }
        }
        
        internal static string SelectableIfWLanOnButtonDescription {
            get {
                return ResourceManager.GetString("SelectableIfWLanOnButtonDescription", resourceCulture);
            }
        }
        
        internal static string SelectableIfWLanOnButtonName {
            get {
                return ResourceManager.GetString("SelectableIfWLanOnButtonName", resourceCulture);
            }
        }
        
        internal static string SettingsGroupName {
            get {
                return ResourceManager.GetString("SettingsGroupName", resourceCulture);
            }
        }
        
        internal static string VisibleIfWLanOffButtonDescription {
            get {
                return ResourceManager.GetString("VisibleIfWLanOffButtonDescription", resourceCulture);
            }
        }
        
        internal static string VisibleIfWLanOffButtonName {
            get {
                return ResourceManager.GetString("VisibleIfWLanOffButtonName", resourceCulture);
            }
        }
        
        internal static string VisibleIfWLanOnButtonName {
            get {
                return ResourceManager.GetString("VisibleIfWLanOnButtonName", resourceCulture);
            }
        }
        
        internal static string WLanGroupName {
            get {
                return ResourceManager.GetString("WLanGroupName", resourceCulture);
            }
        }
        
        internal static string WLanOnOffCommandDescription {
            get {
                return ResourceManager.GetString("WLanOnOffCommandDescription", resourceCulture);
            }
        }
        
        internal static string WLanOnOffCommandDetailsOff {
            get {
                return ResourceManager.GetString("WLanOnOffCommandDetailsOff", resourceCulture);
            }
        }
        
        internal static string WLanOnOffCommandDetailsOn {
            get {
                return ResourceManager.GetString("WLanOnOffCommandDetailsOn", resourceCulture);
            }
        }
        
        internal static string WLanOnOffCommandDetailsToggle {
            get {
                return ResourceManager.GetString("WLanOnOffCommandDetailsToggle", resourceCulture);
            }
        }
        
        internal static string WLanOnOffCommandName {
            get {
                return ResourceManager.GetString("WLanOnOffCommandName", resourceCulture);
            }
        }
        
        internal static string WLanStatusOnButtonTypeDescription {
            get {
                return ResourceManager.GetString("WLanStatusOnButtonTypeDescription", resourceCulture);
            }
        }
    }
}
