/*
 * Checks and manages the machine's internet connection through WinINet calls. Each read of
 * Connected and each Connect call first refreshes cached flags from InternetGetConnectedState.
 * Where WinINet is missing, the framework's network-available check decides the connected state
 * and every flag reads false. Connect returns at once when already connected; otherwise it shows
 * messages about the LAN or dial-up setup, then asks WinINet to autodial unattended. Disconnect
 * hangs up the autodial connection.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginUtilities.Properties;

namespace LanriNia.Communicator.PluginUtilities.InternetConnection
{
    public class ConnectionManager
    {
        /// <summary>
        /// Two overloads of the same WinINet function; RefreshData calls the one with the int out
        /// parameter.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        extern static bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);

        [DllImport("wininet.dll")]
        static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        [DllImport("wininet.dll")]
        static extern int InternetAutodial([MarshalAs(UnmanagedType.U4)] int dwFlags, IntPtr hwndParent);

        [DllImport("wininet.dll")]
        static extern int InternetAutodialHangup(int dwReserved);

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        static extern int InternetDial(IntPtr hwndParent, [MarshalAs(UnmanagedType.LPStr)]string strConnection,
                                       [MarshalAs(UnmanagedType.U4)] int dwFlags, ref int dwConnection, int dwReserved);

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        static extern int InternetHangUp([MarshalAs(UnmanagedType.U4)]int nConnection,
                                       [MarshalAs(UnmanagedType.U4)] int dwReserved);

        /// <summary>
        /// Public, so other code can call these WinINet functions directly.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetSetCookie(string url, string cookieName, string cookieData);

        /// <summary>
        /// Option number passed as dwOption to InternetSetOption.
        /// </summary>
        public const int INTERNET_OPTION_END_BROWSER_SESSION = 42;


        /// <summary>
        /// Bit flags that RefreshData masks out of the value InternetGetConnectedState returns.
        /// </summary>
        [Flags]
        enum InternetConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        [Flags]
        enum InternetAutodialFlags : int
        {
            INTERNET_AUTODIAL_FORCE_ONLINE = 1,
            INTERNET_AUTODIAL_FORCE_UNATTENDED = 2,
            INTERNET_AUTODIAL_FAILIFSECURITYCHECK = 4
        }

        [Flags]
        enum InternetDialFlags : int
        {
            INTERNET_DIAL_FORCE_PROMPT = 0x2000,
            INTERNET_DIAL_SHOW_OFFLINE = 0x4000,
            INTERNET_DIAL_UNATTENDED = 0x8000
        }

        /// <summary>
        /// These fields are a snapshot taken by RefreshData and are current only right after it
        /// runs.
        /// </summary>
        bool _useModem;

        bool _useLAN;

        bool _useProxy;

        bool _rasInstalled;

        bool _offline;

        bool _connectionConfigured;

        bool _connected;

        /// <summary>
        /// Window handle passed to InternetAutodial as the parent for any UI it shows.
        /// </summary>
        IntPtr _hwndParent;

        public ConnectionManager(IntPtr hwndParent)
        {
            _hwndParent = hwndParent;
        }

        /// <summary>
        /// Re-queries the system on every read, so two reads may differ.
        /// </summary>
        public bool Connected
        {
            get
            {
                RefreshData();
                return _connected;
            }
        }

        public bool Connect(string callerNameForMsgWindow)
        {
            int result;
            RefreshData();

            // if connected, just return true.
            if (_connected)
            {
                return true;
            }

            // Showing a message does not end the method; autodial is still tried afterwards.
            if (_useLAN)
            {
                CommunicatorMessageBox.Show(callerNameForMsgWindow, Resources.InternetConnectionNoLanConnection);
            }

            // Example: flags 0x12 set LAN and RAS-installed but not configured, so when not
            // connected both messages appear before autodial. In the fallback every flag is false,
            // so this message appears whenever the machine is not connected.
            if (!_rasInstalled || !_connectionConfigured)
            {
                CommunicatorMessageBox.Show(callerNameForMsgWindow, Resources.InternetConnectionNoRasConfigured);
            }

            // Autodial without prompting; a zero result means failure and any other value means
            // success.
            result = InternetAutodial((int)InternetAutodialFlags.INTERNET_AUTODIAL_FORCE_UNATTENDED, _hwndParent);

            if (result == 0)
            {
                // connection failed
                return false;
            }
            else
            {
                // connection succeeded
                return true;
            }
        }

        public void Disconnect()
        {
            InternetAutodialHangup(0);
        }

        void RefreshData()
        {
            // Set to zero in the fallback so each flag field below reads false.
            int tmpLpdwFlags;
            try
            {
                _connected = InternetGetConnectedState(out tmpLpdwFlags, 0);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // No WinINet (not Windows): the framework tells whether a network is up; no flags.
                tmpLpdwFlags = 0;
                _connected = NetworkInterface.GetIsNetworkAvailable();
            }
            // Each flag field is true when its bit is set; for example, 0x42 sets _useLAN and
            // _connectionConfigured.
            _useModem = ((tmpLpdwFlags & (int)InternetConnectionState.INTERNET_CONNECTION_MODEM) == 0) ? false : true;
            _useLAN = ((tmpLpdwFlags & (int)InternetConnectionState.INTERNET_CONNECTION_LAN) == 0) ? false : true;
            _useProxy = ((tmpLpdwFlags & (int)InternetConnectionState.INTERNET_CONNECTION_PROXY) == 0) ? false : true;
            _rasInstalled = ((tmpLpdwFlags & (int)InternetConnectionState.INTERNET_RAS_INSTALLED) == 0) ? false : true;
            _offline = ((tmpLpdwFlags & (int)InternetConnectionState.INTERNET_CONNECTION_OFFLINE) == 0) ? false : true;
            _connectionConfigured = ((tmpLpdwFlags & (int)InternetConnectionState.INTERNET_CONNECTION_CONFIGURED) == 0) ? false : true;
        }
    }
}
