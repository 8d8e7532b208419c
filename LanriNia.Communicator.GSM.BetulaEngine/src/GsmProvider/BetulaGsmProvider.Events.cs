namespace LanriNia.Communicator.GSM.BetulaEngine.GsmProvider
{
    /// <summary>
    /// Joins the engine's events to the provider's handlers while the provider is active.
    /// </summary>
    internal partial class BetulaGsmProvider
    {
        private void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }
            _betula.OnConnectionLost += ConnectionStatusChangedHandler;
            _betula.OnConnectionStateChanged += ConnectionStatusChangedHandler;
            _betula.OnCtrlStatusChanged += ConnectionStatusChangedHandler;
            _betula.OnHfpConnectionStatusChanged += ConnectionStatusChangedHandler;
            _betula.OnMapStatusChanged += ConnectionStatusChangedHandler;
            _betula.OnHfpStatusChanged += HfpStatusHandler;
            _betula.OnCallStatusChanged += CallStatusChangedHandler;
            _betula.OnCallAudioStarted += CallAudioStartedHandler;
            _betula.OnCallAudioStopped += CallAudioStoppedHandler;
            _betula.OnUpdatePairingRequest += PairingRequestedHandler;
            _betula.OnPairingProgress += PairingProgressHandler;
            _betula.OnPairingComplete += PairingCompletedHandler;
            _betula.OnDeviceSearchComplete += DeviceSearchCompletedHandler;
            _betula.OnDeviceSearchProgress += DeviceSearchProgressHandler;
            _betula.OnMapConnectFailed += OnMapConnectFailed;
            _betula.OnFolderChanged += MapFolderChangedHandler;
            _betula.OnMapNewMessageArrived += NewMessageArrivedHandler;
            _betula.OnMapNewMessage += NewMessageReceivedHandler;
            _betula.OnMessageDownloadCompleted += OnMessageDownloadCompleted;
            _betula.OnSendingMessageFailed += SendingMessageFailedHandler;
            _betula.OnMessageUploadCompleted += MessageUploadCompletedHandler;
            _isInitialized = true;
        }

        private void Uninitialize()
        {
            if (!_isInitialized)
            {
                return;
            }
            _betula.OnConnectionLost -= ConnectionStatusChangedHandler;
            _betula.OnConnectionStateChanged -= ConnectionStatusChangedHandler;
            _betula.OnCtrlStatusChanged -= ConnectionStatusChangedHandler;
            _betula.OnHfpConnectionStatusChanged -= ConnectionStatusChangedHandler;
            _betula.OnMapStatusChanged -= ConnectionStatusChangedHandler;
            _betula.OnHfpStatusChanged -= HfpStatusHandler;
            _betula.OnCallStatusChanged -= CallStatusChangedHandler;
            _betula.OnCallAudioStarted -= CallAudioStartedHandler;
            _betula.OnCallAudioStopped -= CallAudioStoppedHandler;
            _betula.OnUpdatePairingRequest -= PairingRequestedHandler;
            _betula.OnPairingProgress -= PairingProgressHandler;
            _betula.OnPairingComplete -= PairingCompletedHandler;
            _betula.OnDeviceSearchComplete -= DeviceSearchCompletedHandler;
            _betula.OnDeviceSearchProgress -= DeviceSearchProgressHandler;
            _betula.OnMapConnectFailed -= OnMapConnectFailed;
            _betula.OnFolderChanged -= MapFolderChangedHandler;
            _betula.OnMapNewMessageArrived -= NewMessageArrivedHandler;
            _betula.OnMapNewMessage -= NewMessageReceivedHandler;
            _betula.OnMessageDownloadCompleted -= OnMessageDownloadCompleted;
            _betula.OnSendingMessageFailed -= SendingMessageFailedHandler;
            _betula.OnMessageUploadCompleted -= MessageUploadCompletedHandler;
            _isInitialized = false;
        }
    }
}
