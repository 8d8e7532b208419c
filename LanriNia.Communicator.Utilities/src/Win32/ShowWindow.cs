namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// Show commands for User.ShowWindow.
    /// </summary>
    public enum ShowWindow
    {
        ShowNormal = 1
    }
}
