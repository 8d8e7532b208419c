using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// A window rectangle in screen coordinates, as GetWindowRect fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
