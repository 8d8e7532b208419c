/*
 * Unpairing step that forgets every paired device through the connect handler and reports its
 * failure text from the UnPairFailed resource.
 */
namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    internal class UnPairAction : BetulaAction
    {
        public UnPairAction(IConnectToDeviceHandler connectToDeviceHandler) : base(connectToDeviceHandler)
        {
        }

        public override string GetResultErrorMessage()
        {
            return Properties.Resources.UnPairFailed;
        }

        /// <summary>
        /// Ignores the device index. It succeeds at once when nothing is paired, and otherwise only
        /// if the count reaches zero.
        /// </summary>
        public override bool Run(int deviceToPairWith)
        {
            if (ConnectToDeviceHandler.PairedDevicesCount > 0)
            {
                ConnectToDeviceHandler.ForgetAllPairedDevices();
                return ConnectToDeviceHandler.PairedDevicesCount <= 0;
            }
            return true;
        }
    }
}
