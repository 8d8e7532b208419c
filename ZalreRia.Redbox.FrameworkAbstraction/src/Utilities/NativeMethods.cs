using System;
using System.Runtime.InteropServices;

namespace ZalreRia.Redbox.FrameworkAbstraction.Utilities
{
    /// <summary>
    /// The Win32 message calls that let a thread of its own deliver the messages sent to it.
    /// </summary>
    internal static class NativeMethods
    {
        public const int PM_REMOVE = 0x0001;

        public static readonly HandleRef NullHandleRef = new HandleRef(null, IntPtr.Zero);

        [StructLayout(LayoutKind.Sequential)]
        public struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int pt_x;
            public int pt_y;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PeekMessage(ref MSG msg, HandleRef hwnd, int msgMin, int msgMax, int remove);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool TranslateMessage(ref MSG msg);

        [DllImport("user32.dll")]
        public static extern IntPtr DispatchMessage(ref MSG msg);
    }
}
