using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// A screen point, as user32.dll's cursor functions use it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }
}
