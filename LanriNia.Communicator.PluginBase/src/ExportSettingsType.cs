namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// The level a plug-in gives its PluginUserSetting: the kind of user settings it backs up.
    /// </summary>
    public enum ExportSettingsType
    {
        /// <summary>Application settings (the level the plug-ins give their settings files).</summary>
        ApplicationSettings = 1,

        /// <summary>Data files beside the settings (the level the other plug-ins give their data folders).</summary>
        DataFiles = 2
    }
}
