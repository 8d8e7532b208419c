/*
 * Runs the modal device search and connect flow. On load it subscribes to list selection, search
 * handler, connect handler and Bluetooth availability events, then starts a search. Found devices
 * are added to the list as they arrive, and the Search button stays disabled until the search
 * completes. OK starts connecting to the selected device and locks the controls; a finished
 * successful connect closes the dialog with an OK result, while a failed one unlocks them.
 * Cancelling and a successful connect both go through BeforeCloseDialog, which drops the
 * subscriptions and stops and resets the search handler.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    internal partial class SearchForDeviceDialog : Form
    {
        private readonly IConnectToDeviceHandler _connectToDeviceHandler;
        private readonly SearchForDeviceHandler _deviceSearchHandler;

        /// <summary>
        /// Captured in OkBtnClick, so the reminder shown after closing reflects the device chosen
        /// when the connect began.
        /// </summary>
        private bool _connectedPhoneIsIphone;

        private bool _connectedPhoneSupportsMap;

        public SearchForDeviceDialog(SearchForDeviceHandler deviceSearchHandler,
                                     IConnectToDeviceHandler connectToDeviceHandler)
        {
            InitializeComponent();
            _deviceSearchHandler = deviceSearchHandler;
            _connectToDeviceHandler = connectToDeviceHandler;
            // Shows the current status straight away, before any search or connect event arrives.
            UpdateConnectionProgressText(_connectToDeviceHandler.GetConectionStatusText());
        }

        public SearchAbleDevice SelectedDevice
        {
            get { return _foundDevicesUserControl.SelectedDevice; }
        }

        /// <summary>
        /// Unsubscribing comes first so that no search or connect events reach this form while the
        /// handler is stopped and reset.
        /// </summary>
        private void BeforeCloseDialog()
        {
            UnInitialize();
            // Make sure that Search is stopped and all cached devices are removed i.e. reset state.
            _deviceSearchHandler.StopSearch();
            _deviceSearchHandler.UnInitialize();
        }

        private void CancelBtnClick(object sender, EventArgs e)
        {
            CancelSearch();
        }

        private void CancelSearch()
        {
            // Disabled first so the button can't be pressed again while the handler's reset waits
            // for a running search to end.
            _cancelBtn.Enabled = false;
            BeforeCloseDialog();
            Close();
        }

        private void CloseDialogOnConnectSucces()
        {
            UpdateConnectionProgressText(_connectToDeviceHandler.GetConectionStatusText());
            // Set before Close so that ShowDialog returns OK to the caller.
            DialogResult = DialogResult.OK;
            BeforeCloseDialog();
            Close();
            // The reminder appears after the dialog has closed. It is shown for MAP-capable phones
            // other than those flagged as iPhones, which got their own notice at OK.
            if (_connectedPhoneSupportsMap && !_connectedPhoneIsIphone)
            {
                MessageBox.Show(Properties.Resources.MAPaccessReminderText,
                                Properties.Resources.TobiiCommunicator,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        private void DeviceListSelectionChanged(bool itemselected)
        {
            _okBtn.Enabled = itemselected;
        }

        private void DeviceSearchCompleteHandler()
        {
            EnableDisableControls(true);
            _foundDevicesUserControl.SearchFinished();
            UpdateConnectionProgressText(_connectToDeviceHandler.GetConectionStatusText());
        }

        private void DeviceSearchProgressHandler(SearchAbleDevice foundDevice)
        {
            _foundDevicesUserControl.AddItem(foundDevice);
        }

        private void DeviceSearchStarted()
        {
            EnableDisableControls(false);
            _foundDevicesUserControl.SearchStarted();
        }

        private void EnableDisableControls(bool enable)
        {
            _searchBtn.Enabled = enable;
        }

        private void Initialize()
        {
            _foundDevicesUserControl.SelectionChanged += DeviceListSelectionChanged;
            _deviceSearchHandler.DeviceSearchStarted += DeviceSearchStarted;
            _deviceSearchHandler.DeviceSearchProgress += DeviceSearchProgressHandler;
            _deviceSearchHandler.DeviceSearchComplete += DeviceSearchCompleteHandler;
            _connectToDeviceHandler.DeviceConnectProgress += UpdateDeviceConnectProgress;
            Device.Instance.BlueTooth.IsAvailableChanged += OnBetulaIsAvailableChanged;
        }

        private void OkBtnClick(object sender, EventArgs e)
        {
            // Reads the selection, which must exist here. The OK button is enabled from the list's
            // selection-changed event when an item is selected.
            _connectedPhoneSupportsMap = (SelectedDevice.ProfileSupport == PhoneProfileSupport.HfpAndMap);
            _connectedPhoneIsIphone = SelectedDevice.IsiPhone;
            if (SelectedDevice.IsiPhone)
            {
                MessageBox.Show(Properties.Resources.iPhoneSendSMSinfo,
                                Properties.Resources.TobiiCommunicator);
            }
            // Connect results come back through DeviceConnectProgress. The buttons, list and
            // status label stay disabled until UpdateDeviceConnectProgress reports a finished
            // attempt.
            _connectToDeviceHandler.StartConnect(SelectedDevice.DeviceIndex);
            _foundDevicesUserControl.Enabled = false;
            _okBtn.Enabled = false;
            _searchBtn.Enabled = false;
            _cancelBtn.Enabled = false;
            _connectionProgress.Enabled = false;
        }

        /// <summary>
        /// Any availability change, whether Bluetooth becomes available or not, cancels the search
        /// and closes the dialog.
        /// </summary>
        private void OnBetulaIsAvailableChanged(bool isAvailable)
        {
            // In case of the BT device is removed, confirm the current operation and close/reset
            CancelSearch();
        }

        /// <summary>
        /// Re-enables what OkBtnClick disabled and shows the failure text, so the user can pick
        /// again or search again.
        /// </summary>
        private void ResetDialogOnConnectFailed(DeviceConnectProgressEventArgs deviceConnectProgressEventArgs)
        {
            _okBtn.Enabled = true;
            _searchBtn.Enabled = true;
            _cancelBtn.Enabled = true;
            _connectionProgress.Enabled = true;
            UpdateConnectionProgressText(deviceConnectProgressEventArgs.ProgressText);
            _foundDevicesUserControl.Enabled = true;
        }

        private void SearchBtnClick(object sender, EventArgs e)
        {
            _deviceSearchHandler.StartSearch();
        }

        /// <summary>
        /// Subscriptions are made before the search starts, so the started, progress and complete
        /// events are not missed.
        /// </summary>
        private void SearchForDeviceDialogLoad(object sender, EventArgs e)
        {
            Initialize();
            _deviceSearchHandler.Initialize();
            _deviceSearchHandler.StartSearch();
        }

        private void UnInitialize()
        {
            _foundDevicesUserControl.SelectionChanged -= DeviceListSelectionChanged;
            _deviceSearchHandler.DeviceSearchStarted -= DeviceSearchStarted;
            _deviceSearchHandler.DeviceSearchProgress -= DeviceSearchProgressHandler;
            _deviceSearchHandler.DeviceSearchComplete -= DeviceSearchCompleteHandler;
            _connectToDeviceHandler.DeviceConnectProgress -= UpdateDeviceConnectProgress;
            Device.Instance.BlueTooth.IsAvailableChanged -= OnBetulaIsAvailableChanged;
        }

        /// <summary>
        /// Example: Finished with Success true closes the dialog with OK. Finished with Success
        /// false keeps the dialog open and unlocked.
        /// </summary>
        private void UpdateConnectionProgressOnFinished(DeviceConnectProgressEventArgs deviceConnectProgressEventArgs)
        {
            if (deviceConnectProgressEventArgs.Success)
            {
                CloseDialogOnConnectSucces();
                return;
            }
            ResetDialogOnConnectFailed(deviceConnectProgressEventArgs);
        }

        private void UpdateConnectionProgressText(string progressText)
        {
            _connectionProgress.Text = string.Format(Properties.Resources.ConnectionStatus, progressText);
        }

        /// <summary>
        /// Progress that is not finished only updates the status text. The finished case decides
        /// between closing and resetting.
        /// </summary>
        private void UpdateDeviceConnectProgress(object sender, DeviceConnectProgressEventArgs deviceConnectProgressEventArgs)
        {
            if (deviceConnectProgressEventArgs.Finished)
            {
                UpdateConnectionProgressOnFinished(deviceConnectProgressEventArgs);
                return;
            }
            UpdateConnectionProgressText(deviceConnectProgressEventArgs.ProgressText);
        }
    }
}
