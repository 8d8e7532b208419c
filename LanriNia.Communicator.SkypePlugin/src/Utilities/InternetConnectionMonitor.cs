/*
 * Polls internet connectivity on a System.Threading.Timer every two seconds. It raises Connected
 * or Disconnected only when a poll's result differs from State. The timer is created idle.
 * StartMonitor starts polling, PauseMonitor halts it, and StopMonitor disposes it for good.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using LanriNia.Communicator.Utilities.DotNet;


namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    public class InternetConnectionMonitor
    {
        private const int TimerDelay = 2000;

        private readonly Timer _connectionTimer;

        #region Interface

        /// <summary>
        /// Win32 check. The out flags are ignored and the reserved argument is passed as 0.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);

        #region Events: Connected/ Disconnected

        public event EventHandler Connected;
        public event EventHandler Disconnected;

        #endregion Events: Connected/ Disconnected

        #endregion Interface

        #region Construction/ Destruction

        public InternetConnectionMonitor()
        {
            // State starts as Connected. A first poll that finds a connection raises no event,
            // while one that finds none raises Disconnected.
            State = ConnectionState.Connected;
            // A due time of Infinite keeps the timer idle until StartMonitor; the 2000 ms period
            // applies only once it is started.
            _connectionTimer = new Timer(ConnectionTimerCallback, null, Timeout.Infinite, TimerDelay);
        }

        #endregion Construction/ Destruction

        #region Properties

        public ConnectionState State { get; private set; }

        #endregion Properties

        #region Utilities

        private static bool IsConnectedToInternet()
        {
            int description;
            try
            {
                return InternetGetConnectedState(out description, 0);
            }
            catch (DllNotFoundException)
            {
                // No wininet (Mono on Linux): the network interfaces tell whether a connection is up.
                return NetworkInterface.GetIsNetworkAvailable();
            }
        }

        public void StartMonitor()
        {
            // A due time of 0 runs the first check at once, then every TimerDelay ms.
            _connectionTimer.Change(0, TimerDelay);
        }

        public void PauseMonitor()
        {
            // Stops further callbacks but keeps the timer usable for a later StartMonitor.
            _connectionTimer.Change(Timeout.Infinite, TimerDelay);
        }

        public void StopMonitor()
        {
            // Disposing is final: Change on a disposed Timer throws ObjectDisposedException, so
            // StartMonitor or PauseMonitor fails after this.
            _connectionTimer.Dispose();
        }

        #endregion Utilities

        #region Threads

        /// <summary>
        /// Runs on a thread-pool thread. The Set methods compare against State, so repeated polls
        /// with the same result fire nothing.
        /// </summary>
        private void ConnectionTimerCallback(object state)
        {
            if (IsConnectedToInternet())
            {
                SetConnectedState();
            }
            else
            {
                SetDisconnectedState();
            }
        }

        #endregion Threads

        #region Set Connection Status

        private void SetDisconnectedState()
        {
            if (State == ConnectionState.Disconnected)
            {
                return;
            }

            State = ConnectionState.Disconnected;
            // State changes before the event fires, so a handler reading State already sees the
            // new value.
            InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(Disconnected, this, EventArgs.Empty));
        }

        private void SetConnectedState()
        {
            if (State == ConnectionState.Connected)
            {
                return;
            }

            State = ConnectionState.Connected;
            InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(Connected, this, EventArgs.Empty));
        }

        #endregion Set Connection Status
    }
}
