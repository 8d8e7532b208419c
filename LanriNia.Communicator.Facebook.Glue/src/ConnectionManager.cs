/*
 * Declares WinINet functions for setting internet options and cookies, callable directly from
 * managed code.
 */
using System;
using System.Runtime.InteropServices;
using LanriNia.Communicator.Facebook.Contracts;

namespace LanriNia.Communicator.Facebook.Glue
{
    public class ConnectionManager
    {
        /// <summary>
        /// SetLastError lets callers read a failure's error code through Marshal.GetLastWin32Error
        /// after a false return.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetSetOption(IntPtr internet, int option, IntPtr buffer, int bufferLength);

        public const int InternetOptionEndBrowserSession = 42;

        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetSetCookie(string url, string cookieName, string cookieData);
    }
}
