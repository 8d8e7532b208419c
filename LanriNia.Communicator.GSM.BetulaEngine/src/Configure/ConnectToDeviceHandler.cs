/*
 * Runs the sequence that moves the phone connection to a chosen device: disconnect from the
 * current device, unpair it, pair with the new one, then connect. StartConnect stores the device
 * index and arms a one-shot 100 ms WinForms timer, and DoConnect runs on the first tick. Each step
 * is an action object that receives this handler and calls back into it (DisconnectAction uses
 * Disconnect and IsDisconnected). A step returning true ends the sequence, either because Cancel
 * set _canceled or because the action failed. Progress and the final result go out through
 * DeviceConnectProgress, and most other members forward to the provider or the application.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Properties;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using DeviceConnectProgressEventArgs = LanriNia.Communicator.GSM.BetulaEngine.Utilities.DeviceConnectProgressEventArgs;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    class ConnectToDeviceHandler : IConnectToDeviceHandler, IDisposable
    {
        private readonly BetulaApplication _betulaApplication;
        private readonly IGsmProvider _gsmProvider;
        /// <summary>
        /// One-shot delay: StartConnect returns before the connect sequence begins, and the
        /// sequence runs later from the UI message loop.
        /// </summary>
        private readonly Timer _startConnectTimer;
        /// <summary>
        /// Set by Cancel and cleared at the start of each DoConnect; the step methods read it to
        /// skip the remaining steps.
        /// </summary>
        private bool _canceled;
        private ConnectAction _connectAction;
        /// <summary>
        /// Set to Pairing or Connecting just before those steps run, and read by Cancel to choose
        /// which provider operation to abort.
        /// </summary>
        private ConnectionState _connectionState;
        /// <summary>
        /// Holds the StartConnect argument until the timer tick hands it to DoConnect.
        /// </summary>
        private int _deviceToPairWith;
        private DisconnectAction _disconnectAction;
        private PairAction _pairAction;
        private UnPairAction _unpairAction;

        public ConnectToDeviceHandler(BetulaApplication betulaApplication, IGsmProvider gsmProvider)
        {
            _betulaApplication = betulaApplication;
            _gsmProvider = gsmProvider;
            _startConnectTimer = new Timer { Interval = 100, Enabled = false };
        }

        public event EventHandler<DeviceConnectProgressEventArgs> DeviceConnectProgress;

        public event EventHandler<ParameterizedEventArgs<int>> PairingCompleted;

        public event EventHandler<ParameterizedEventArgs<int>> PairingProgress;

        public event EventHandler<PairingRequestEventArgs> PairingRequested;

        public bool IsConnected
        {
            get { return _gsmProvider.IsConnected; }
        }

        public bool IsDisconnected
        {
            get { return _gsmProvider.IsDisconnected; }
        }

        public bool IsMasReadyForConnect
        {
            get { return _gsmProvider.IsMasReadyForConnect; }
        }

        public int PairedDevicesCount
        {
            get { return _gsmProvider.PairedDevicesCount; }
        }

        public void AcceptPairing()
        {
            _gsmProvider.AcceptPairing();
        }

        public void BondWithDevice(int deviceToPairWith)
        {
            _gsmProvider.BondWithDevice(deviceToPairWith);
        }

        /// <summary>
        /// Setting the flag stops any step that has not started yet. The running operation is also
        /// aborted when the recorded state is Connecting or Pairing. In the default state,
        /// Disconnecting, only the flag is set.
        /// </summary>
        public void Cancel()
        {
            _canceled = true;

            if (_connectionState == ConnectionState.Connecting)
            {
                _gsmProvider.CancelConnect();
            }
            else if (_connectionState == ConnectionState.Pairing)
            {
                _gsmProvider.CancelBondDevice();
            }
        }

        public void CancelBondDevice()
        {
            _gsmProvider.CancelBondDevice();
        }

        public void Connect()
        {
            _betulaApplication.Connect();
        }

        public void Disconnect()
        {
            _betulaApplication.Disconnect();
        }

        public void ForgetAllPairedDevices()
        {
            _gsmProvider.ForgetAllPairedDevices();
        }

        /// <summary>
        /// A Connected state puts the device name into the connected text, and ConnectHfpOnly puts
        /// it into the HFP-only text. Any other state returns the no-connection text.
        /// </summary>
        public string GetConectionStatusText()
        {
            if (_betulaApplication.ApplicationState == GSMContracts.GSMApplicationStateType.Connected)
            {
                return string.Format(Resources.ConnectedToDevice, _betulaApplication.GetPairedDeviceName());
            }

            if (_betulaApplication.ApplicationState == GSMContracts.GSMApplicationStateType.ConnectHfpOnly)
            {
                return string.Format(Resources.ConnectedToDeviceHfpOnly, _betulaApplication.GetPairedDeviceName());
            }

            return Resources.NoConnectionToPhone;
        }

        /// <summary>
        /// The tick handler is attached here and removed on the first tick, so each call yields one
        /// DoConnect run.
        /// </summary>
        public void StartConnect(int deviceToPairWith)
        {
            _deviceToPairWith = deviceToPairWith;
            _startConnectTimer.Tick += OnStartConnectTimerTick;
            _startConnectTimer.Enabled = true;
        }

        /// <summary>
        /// Raised only when there are subscribers. finished marks the end of the sequence, and
        /// success is true only after the connect step succeeds; failures send finished true with
        /// success false.
        /// </summary>
        public void UpdateDeviceConnectProgress(string progressText, bool finished, bool success)
        {
            if (DeviceConnectProgress != null)
            {
                DeviceConnectProgress.Invoke(this, new DeviceConnectProgressEventArgs(progressText, finished, success));
            }
        }

        /// <summary>
        /// Intermediate message: finished and success are both false.
        /// </summary>
        public void UpdateProgress(string progressText)
        {
            if (DeviceConnectProgress != null)
            {
                DeviceConnectProgress.Invoke(this, new DeviceConnectProgressEventArgs(progressText, false, false));
            }
        }

        /// <summary>
        /// Disposing releases the timer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                _startConnectTimer.Dispose();
            }
        }

        /// <summary>
        /// A new set of actions is built for every connect attempt, each holding this handler so it
        /// can call back into it.
        /// </summary>
        private void CreateActions()
        {
            _pairAction = new PairAction(this);
            _disconnectAction = new DisconnectAction(this);
            _unpairAction = new UnPairAction(this);
            _connectAction = new ConnectAction(this, 2000);
        }

        /// <summary>
        /// Steps run in fixed order: disconnect, unpair, pair, connect. The device name is read
        /// before disconnecting so that the disconnect and unpair messages name the device being
        /// left.
        /// </summary>
        private void DoConnect(int deviceToPairWith)
        {
            CreateActions();

            _betulaApplication.UpdateLogHandler("Starting to connect to new device", string.Empty);
            string deviceName = _betulaApplication.GetPairedDeviceName();
            _canceled = false;
            if(RunDisconnectAction(deviceToPairWith, deviceName))
            {
                return;
            }

            if(RunUnPairAction(deviceToPairWith, deviceName))
            {
                return;
            }

            if(RunPairAction(deviceToPairWith))
            {
                return;
            }

            RunConnectAction(deviceToPairWith);
        }

        /// <summary>
        /// The three handlers re-raise provider pairing events with this handler as sender. They
        /// are attached only while RunPairAction is running.
        /// </summary>
        private void OnPairingComplete(object sender, ParameterizedEventArgs<int> e)
        {
            PairingCompleted(this, e);
        }

        private void OnPairingProgress(object sender, ParameterizedEventArgs<int> e)
        {
            PairingProgress(this, e);
        }

        private void OnPairingRequested(object sender, PairingRequestEventArgs e)
        {
            PairingRequested(this, e);
        }

        /// <summary>
        /// The timer is disabled and detached before DoConnect so the sequence cannot start again
        /// from a later tick.
        /// </summary>
        private void OnStartConnectTimerTick(object sender, EventArgs e)
        {
            _startConnectTimer.Enabled = false;
            _startConnectTimer.Tick -= OnStartConnectTimerTick;

            DoConnect(_deviceToPairWith);
        }

        /// <summary>
        /// The name is read again here, after the pair step, rather than reusing the one read in
        /// DoConnect. Success reports the connected text with finished and success both true.
        /// </summary>
        private void RunConnectAction(int deviceToPairWith)
        {
            if(_canceled)
            {
                return;
            }

            string deviceName = _betulaApplication.GetPairedDeviceName();
            UpdateDeviceConnectProgress(string.Format(Resources.ConnectingToDevice, deviceName), false, false);
            _connectionState = ConnectionState.Connecting;
            _betulaApplication.UpdateLogHandler("Starting to connect to new device", deviceName);
            if(!_connectAction.Run(deviceToPairWith))
            {
                UpdateDeviceConnectProgress(_connectAction.GetResultErrorMessage(), true, false);
                _betulaApplication.UpdateLogHandler("Connecting with new device failed", _connectAction.GetResultErrorMessage());
            }
            else
            {
                UpdateDeviceConnectProgress(string.Format(Resources.ConnectedToDevice, deviceName), true, true);
            }
        }

        /// <summary>
        /// Unlike the other steps, this one sends its progress message before checking the cancel
        /// flag. A failed disconnect reports the action's error message as a finished, unsuccessful
        /// result and returns true to stop the sequence.
        /// </summary>
        private bool RunDisconnectAction(int deviceToPairWith, string deviceName)
        {
            UpdateDeviceConnectProgress(string.Format(Resources.DisconnectFrom, deviceName), false, false);
            if (_canceled)
            {
                return true;
            }

            _betulaApplication.UpdateLogHandler("Disconnecting from ", _betulaApplication.GetPairedDeviceName());
            if(_disconnectAction.Run(deviceToPairWith) == false)
            {
                _betulaApplication.UpdateLogHandler("Disconnecting from " + _betulaApplication.GetPairedDeviceName() + " failed", string.Empty);
                UpdateDeviceConnectProgress(_disconnectAction.GetResultErrorMessage(), true, false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The state is set to Pairing before Run, so a Cancel that arrives during Run calls
        /// CancelBondDevice. The provider's pairing events are forwarded only for the length of
        /// Run, which lets the UI answer PairingRequested. The handlers are detached on both the
        /// failure path and the success path.
        /// </summary>
        private bool RunPairAction(int deviceToPairWith)
        {
            if (_canceled)
            {
                return true;
            }

            UpdateDeviceConnectProgress(Resources.PairingWithNewDevice, false, false);
            _connectionState = ConnectionState.Pairing;
            _betulaApplication.UpdateLogHandler("Starting to pair with new device", string.Empty);
            _gsmProvider.PairingCompleted += OnPairingComplete;
            _gsmProvider.PairingProgress += OnPairingProgress;
            _gsmProvider.PairingRequested += OnPairingRequested;
            if (_pairAction.Run(deviceToPairWith) == false)
            {
                _betulaApplication.UpdateLogHandler("Pairing with new device failed " + _pairAction.GetResultErrorMessage(),
                                                    string.Empty);
                UpdateDeviceConnectProgress(_pairAction.GetResultErrorMessage(), true, false);
                _gsmProvider.PairingCompleted -= OnPairingComplete;
                _gsmProvider.PairingProgress -= OnPairingProgress;
                _gsmProvider.PairingRequested -= OnPairingRequested;
                return true;
            }

            _gsmProvider.PairingCompleted -= OnPairingComplete;
            _gsmProvider.PairingProgress -= OnPairingProgress;
            _gsmProvider.PairingRequested -= OnPairingRequested;

            return false;
        }

        /// <summary>
        /// Returning true, whether on cancel or on failure, skips the pair and connect steps.
        /// </summary>
        private bool RunUnPairAction(int deviceToPairWith, string deviceName)
        {
            if (_canceled)
            {
                return true;
            }

            UpdateDeviceConnectProgress(string.Format(Resources.UnpairDevice, deviceName), false, false);
            _betulaApplication.UpdateLogHandler("Unpairing from " + deviceName, string.Empty);
            if (_unpairAction.Run(deviceToPairWith) == false)
            {
                UpdateDeviceConnectProgress(_unpairAction.GetResultErrorMessage(), true, false);
                _betulaApplication.UpdateLogHandler("Unpairing from " + deviceName + " failed", string.Empty);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Disconnecting is the first member and therefore the default value, in effect until a
        /// pair or connect step runs.
        /// </summary>
        private enum ConnectionState
        {
            Disconnecting,
            Connecting,
            Pairing
        }
    }
}
