using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// user32.dll functions for windows, keyboard and mouse that the plug-ins call.
    /// </summary>
    public partial class User
    {
        /// <summary>
        /// Places a window above all non-topmost windows (SetWindowPos's hWndInsertAfter).
        /// </summary>
        public readonly IntPtr HWND_TOP = IntPtr.Zero;

        public const int WM_CLOSE = 0x0010;

        public enum DialogMessages
        {
            WM_CLOSE = 0x0010
        }

        public enum GetWindowFlags
        {
            GW_OWNER = 4
        }

        public enum GetWindowLongFlags
        {
            GWL_STYLE = -16,
            GWL_EXSTYLE = -20
        }

        [Flags]
        public enum WindowStyles : uint
        {
            WS_SIZEBOX = 0x00040000
        }

        [Flags]
        public enum ExtendedWindowStyles : uint
        {
            WS_EX_TOOLWINDOW = 0x00000080,
            WS_EX_APPWINDOW = 0x00040000
        }

        [Flags]
        public enum SetWindowPosFlags : uint
        {
            SWP_NOSIZE = 0x0001
        }

        public enum ShowWindowFlags
        {
            SW_SHOWNORMAL = 1
        }

        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out POINT lpPoint);

        [DllImport("user32.dll")]
        public static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        public static extern int MapVirtualKey(int uCode, int uMapType);

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        [DllImport("user32.dll")]
        public static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        [DllImport("user32.dll", EntryPoint = "VkKeyScanA", CharSet = CharSet.Ansi)]
        public static extern short VkKeyScan(byte ch);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetKeyNameText(int lParam, StringBuilder lpString, int nSize);

        [DllImport("user32.dll")]
        public static extern int GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int IsZoomed(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);

        [DllImport("user32.dll")]
        public static extern bool AttachThreadInput(int idAttach, int idAttachTo, int fAttach);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int RegisterWindowMessage(string lpString);

        [DllImport("user32.dll")]
        public static extern int BroadcastSystemMessage(int dwFlags, ref int lpdwRecipients, int uiMessage, int wParam, int lParam);
    }
}
