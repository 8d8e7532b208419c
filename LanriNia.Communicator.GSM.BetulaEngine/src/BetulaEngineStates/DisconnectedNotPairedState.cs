/*
 * Handles the state with no connection and no paired device. Device search is the only action
 * overridden here, and it opens a modal search dialog wired to a search handler and a connect
 * handler that share the application and GSM provider.
 */
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.Configure;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
    internal class DisconnectedNotPairedState : BetulaEngineState
    {
        private const string StateName = "DisconnectedNotPairedState";

        public DisconnectedNotPairedState(BetulaApplication application, IGsmProvider gsmProvider) : base(application, gsmProvider, StateName)
        {
        }

        internal override GSMApplicationStateType GsmApplicationStateType
        {
            get { return GSMApplicationStateType.DisconnectedNotPaired; }
        }

        /// <summary>
        /// Blocks until the dialog closes. The connect handler sits in the outer using block, so it
        /// outlives the dialog and is disposed after it.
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
