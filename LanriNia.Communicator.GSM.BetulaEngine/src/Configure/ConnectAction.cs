/*
 * A configuration step that connects to the device. Run returns true at once when already
 * connected; otherwise it polls until the handler reports it is ready, then calls Connect.
 * Connect's outcome is not checked, so true only means the call was made.
 */
#region

using System.Windows.Forms;

#endregion

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    internal class ConnectAction : BetulaAction
    {
        /// <summary>
        /// Counts polling rounds, not milliseconds: each round sleeps 10 ms, so the default 2000
        /// rounds is roughly 20 seconds plus event processing.
        /// </summary>
        private readonly int _maxMasReadyWaitTime;
        /// <summary>
        /// Never reset, so a later Run on the same instance gets only the rounds that are left.
        /// </summary>
        private int _numberOfRuns;

        public ConnectAction(IConnectToDeviceHandler connectToDeviceHandler, int maxMasReadyWaitTime = 2000)
            : base(connectToDeviceHandler)
        {
            _numberOfRuns = 0;
            _maxMasReadyWaitTime = maxMasReadyWaitTime;
            Finished = false;
        }

        public override string GetResultErrorMessage()
        {
            return Properties.Resources.ConnectFailed;
        }

        public override bool Run(int deviceToPairWith)
        {
            if (ConnectToDeviceHandler.IsConnected)
            {
                return true;
            }
            if (!WaitForMasToBeReadyForConnecting())
            {
                return false;
            }

            return Connect();
        }

        private bool Connect()
        {
            ConnectToDeviceHandler.Connect();
            return true;
        }

        private bool WaitForMasToBeReadyForConnecting()
        {
            if (!ConnectToDeviceHandler.IsMasReadyForConnect)
            {
                while (!ConnectToDeviceHandler.IsMasReadyForConnect && _numberOfRuns < _maxMasReadyWaitTime)
                {
                    // Pumps pending window messages so the UI stays responsive during the wait.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                    _numberOfRuns++;
                    if (ConnectToDeviceHandler.IsMasReadyForConnect)
                    {
                        return true;
                    }
                }
            }
            return ConnectToDeviceHandler.IsMasReadyForConnect;
        }
    }
}
