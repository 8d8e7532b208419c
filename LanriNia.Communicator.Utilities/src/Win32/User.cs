using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// user32.dll functions. Partial: each caller's members may stand in their own file.
    /// </summary>
    public partial class User
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
