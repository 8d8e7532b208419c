/*
 * Handles the disconnected state when a paired device exists. Connecting, disconnecting and
 * forgetting paired devices are passed straight to the GSM provider, with connect and forget
 * logged first. Device search opens the same modal search dialog as the not-paired state.
 */
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.Configure;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
    internal class DisconnectedPairedState : BetulaEngineState
    {
        private const string StateName = "DisconnectedPairedState";

        public DisconnectedPairedState(BetulaApplication application, IGsmProvider gsmProvider) : base(application, gsmProvider, StateName)
        {
        }

        internal override GSMApplicationStateType GsmApplicationStateType
        {
            get { return GSMApplicationStateType.DisconnectedPaired; }
        }

        internal override void ConnectToDevice()
        {
            Application.UpdateLogHandler("DisconnectedPairedState.ConnectToDevice","ConnectToDevice");
            GsmProvider.Connect();
        }

        /// <summary>
        /// Disconnect is forwarded even in a disconnected state, and unlike the other provider
        /// calls here it writes no log entry.
        /// </summary>
        internal override void Disconnect()
        {
            GsmProvider.Disconnect();
        }

        internal override void ForgetAllPairedDevices()
        {
            Application.UpdateLogHandler("DisconnectedPairedState.ForgetAllPairedDevices", "ForgetAllPairedDevices");
            GsmProvider.ForgetAllPairedDevices();
        }

        /// <summary>
        /// The dialog is modal, so ShowDialog returns when it closes. The dialog is then disposed,
        /// followed by the connect handler it used, in that nesting order.
        /// </summary>
        internal override void SearchForDevice(IWin32Window owner)
        {
            using (var connectToDeviceHandler = new ConnectToDeviceHandler(Application, GsmProvider))
            {
                using (
                    var searchForDeviceDialog =
                        new SearchForDeviceDialog(new SearchForDeviceHandler(GsmProvider,Application), connectToDeviceHandler))
                {
                    searchForDeviceDialog.ShowDialog(owner);
                }
            }
        }
    }
}
