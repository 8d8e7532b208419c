/*
 * Asks the handler to disconnect, then polls IsDisconnected every 10 ms. Between polls it pumps
 * the WinForms message queue so the UI keeps running. It gives up after _maxDisconnectWaitCount
 * polls; with the default of 2000 that is about 20 s of sleep. Run returns false when the count
 * reaches the limit, and the error text is always the same failure resource.
 */
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.Properties;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    internal class DisconnectAction : BetulaAction
    {
        private const int WaitForDisconnectSleepTime = 10;
        private readonly int _maxDisconnectWaitCount;

        public DisconnectAction(IConnectToDeviceHandler connectToDeviceHandler, int maxDisconnectWaitCount = 2000) : base(connectToDeviceHandler)
        {
            _maxDisconnectWaitCount = maxDisconnectWaitCount;
        }

        public override string GetResultErrorMessage()
        {
            return Resources.FailedToDisconnect;
        }

        public override bool Run(int deviceToPairWith)
        {
            int count = 0;
            ConnectToDeviceHandler.Disconnect();
            while (ConnectToDeviceHandler.IsDisconnected == false
                &&
                count < _maxDisconnectWaitCount)
            {
                count++;
                Thread.Sleep(WaitForDisconnectSleepTime);
                Application.DoEvents();
            }

            if (count == _maxDisconnectWaitCount)
            {
                return false;
            }

            return true;
        }
    }
}
