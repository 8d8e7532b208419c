/*
 * Base for configuration steps that work through a device handler: subclasses implement Run, which
 * receives the device to pair with as an int and returns success, and GetResultErrorMessage, which
 * gives the text for a failed run.
 */
#region

using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM.BetulaEngine.Properties;

#endregion

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    public abstract class BetulaAction
    {
        protected BetulaAction(IConnectToDeviceHandler connectToDeviceHandler)
        {
            ConnectToDeviceHandler = connectToDeviceHandler;
        }

        protected IConnectToDeviceHandler ConnectToDeviceHandler { get; private set; }

        protected bool Finished { get; set; }

        public abstract string GetResultErrorMessage();
        public abstract bool Run(int deviceToPairWith);
    }
}
