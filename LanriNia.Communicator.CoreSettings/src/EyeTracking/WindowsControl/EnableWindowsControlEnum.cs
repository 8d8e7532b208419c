namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
    /// <summary>
    /// Possable setting to toggle Windows Control 
    /// </summary>
    public enum EnableWindowsControlEnum : int
    {
        /// <summary>
        /// Toggle is 0, so a default or unset value means Toggle.
        /// </summary>
        Toggle,
        Enable,
        Disable
    }
}
