namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// Window message numbers. Partial: each caller's members may stand in their own file.
    /// </summary>
    public static partial class Constants
    {
        public const int WM_CLOSE = 0x0010;
    }
}
