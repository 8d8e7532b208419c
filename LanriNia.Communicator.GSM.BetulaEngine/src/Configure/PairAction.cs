/*
 * Pairs with a chosen device by subscribing to the handler's pairing events, starting a bond, and
 * pumping Windows messages until a completion event arrives. Progress events become localized
 * status text. A pairing request shows a confirmation dialog that either accepts or cancels the
 * bond. The completion handler records the result kind and sets Finished, which ends Run's wait.
 * Run then unsubscribes and returns whether the kind was Ok, and GetResultErrorMessage maps the
 * same recorded kind to a resource string.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    internal class PairAction : BetulaAction
    {
        /// <summary>
        /// Written only by the completion handler, so it stays false until a completion event
        /// reports Ok.
        /// </summary>
        private bool _pairingResult;

        /// <summary>
        /// Before any completion event this holds the enum's default value, and
        /// GetResultErrorMessage maps it like any recorded value.
        /// </summary>
        private PairingCompleteResultType _pairingResultType;

        public PairAction(IConnectToDeviceHandler connectToDeviceHandler) : base(connectToDeviceHandler)
        {
            _pairingResult = false;
        }

        /// <summary>
        /// Despite the name, this also returns the completion text for Success.
        /// </summary>
        public override string GetResultErrorMessage()
        {
            switch (_pairingResultType)
            {
                case PairingCompleteResultType.Ok:
                    return Properties.Resources.PairingCompleted;
                case PairingCompleteResultType.Rejected:
                    return Properties.Resources.PairingRejected;
                case PairingCompleteResultType.UnknownErr:
                    return Properties.Resources.PairingUnknownError;
                // NoTahiBoxesFound is shown as the generic text for no devices found.
                case PairingCompleteResultType.NotFound:
                    return Properties.Resources.DevicesNotFound;
                case PairingCompleteResultType.NoResponse:
                    return Properties.Resources.PairingFaildDeviceNoResponse;
                case PairingCompleteResultType.Canceled:
                    return Properties.Resources.PairingCanceledByUser;
                case PairingCompleteResultType.Busy:
                    return Properties.Resources.PairingFailedBusy;
                case PairingCompleteResultType.AuthFail:
                    return Properties.Resources.PairingFailedAuthFailed;
                // Ints cast by the completion handler that match no listed member land here and
                // share the UnknownErr text.
                default:
                    return Properties.Resources.PairingUnknownError;
            }
        }

        /// <summary>
        /// -1 means no device was chosen and returns false without subscribing.
        /// </summary>
        public override bool Run(int deviceToPairWith)
        {
            if (deviceToPairWith != -1)
            {
                // Handlers are attached before BondWithDevice so that events raised once the bond
                // starts reach this action.
                SetupEventListeners();
                ConnectToDeviceHandler.BondWithDevice(deviceToPairWith);
                // Blocks the caller while pumping messages, so the pairing dialog and completion
                // events can run on this thread until Finished is set.
                while (!Finished)
                {
                    Application.DoEvents();
                    // Checked right after DoEvents because the completion handler runs during the
                    // message pump and sets Finished there.
                    if (Finished)
                    {
                        UnsubscribeEventListeners();
                        return _pairingResult;
                    }
                }
                // Reached only if Finished was already true when the loop condition was first
                // tested. In that case nothing is awaited and false is returned regardless of
                // _pairingResult.
                UnsubscribeEventListeners();
                return false;
            }
            return false;
        }

        private void OnPairingProgress(object sender, ParameterizedEventArgs<int> eventArgs)
        {
            // The provider sends the progress kind as an int; any value outside the known cases
            // throws.
            PairingProgressEventType pairingProgressEventType = (PairingProgressEventType)eventArgs.Value;
            switch (pairingProgressEventType)
            {
                case PairingProgressEventType.ProgrRequesting:
                    ConnectToDeviceHandler.UpdateProgress(Properties.Resources.PairingStarted);
                    break;

                case PairingProgressEventType.ProgAuthent:
                    ConnectToDeviceHandler.UpdateProgress(Properties.Resources.WaitingForAuthentication);
                    break;

                case PairingProgressEventType.ProgWaitKeys:
                    ConnectToDeviceHandler.UpdateProgress(Properties.Resources.Pairing);
                    break;

                case PairingProgressEventType.ProgStoring:
                    ConnectToDeviceHandler.UpdateProgress(Properties.Resources.Pairing);
                    break;

                case PairingProgressEventType.ProgCanceling:
                    ConnectToDeviceHandler.UpdateProgress(Properties.Resources.CancelingPairing);
                    break;

                case PairingProgressEventType.ProgQueryService:
                    ConnectToDeviceHandler.UpdateProgress(Properties.Resources.Pairing);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Yes accepts the pairing code; any other result, including closing the dialog, cancels
        /// the bond.
        /// </summary>
        private void OnPairingRequest(object sender, PairingRequestEventArgs eventArgs)
        {
            // The using block disposes the dialog after it closes, whichever button or close
            // action ended it.
            using (var pairingDialog = new AcceptPairingDialog(eventArgs.PairingCode, eventArgs.DeviceName))
            {
                if (pairingDialog.ShowDialog() == DialogResult.Yes)
                {
                    ConnectToDeviceHandler.AcceptPairing();
                }
                else
                {
                    ConnectToDeviceHandler.CancelBondDevice();
                }
            }
        }

        private void SetupEventListeners()
        {
            // Each subscription has a matching removal in UnsubscribeEventListeners. Subscribing
            // twice without removing would run each handler twice per event.
            ConnectToDeviceHandler.PairingCompleted += UpdateOnPairingComplete;
            ConnectToDeviceHandler.PairingProgress += OnPairingProgress;
            ConnectToDeviceHandler.PairingRequested += OnPairingRequest;
        }

        private void UnsubscribeEventListeners()
        {
            ConnectToDeviceHandler.PairingCompleted -= UpdateOnPairingComplete;
            ConnectToDeviceHandler.PairingRequested -= OnPairingRequest;
            ConnectToDeviceHandler.PairingProgress -= OnPairingProgress;
        }
        
        /// <summary>
        /// Any result other than Success, Cancel included, makes Run return false.
        /// </summary>
        private void UpdateOnPairingComplete(object sender, ParameterizedEventArgs<int> eventArgs)
        {
            // Setting Finished lets Run's loop exit on its next check and return _pairingResult.
            Finished = true;
            _pairingResultType = (PairingCompleteResultType) eventArgs.Value;
            // Example: a value equal to Rejected stores Rejected as the kind and false as the
            // result, so Run returns false and GetResultErrorMessage later gives the rejected
            // text.
            _pairingResult = (_pairingResultType == PairingCompleteResultType.Ok);
        }
  
    }
}
