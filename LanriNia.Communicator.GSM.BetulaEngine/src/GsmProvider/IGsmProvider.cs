/*
 * Declares the full surface of the GSM provider. It covers device search, pairing and connection
 * control, which share their names with IConnectToDeviceHandler, plus calls, message download and
 * sending, folder selection, TTS buffer sending and logging. State is exposed through read-only
 * flags and counts. Results arrive mainly through events, and a few methods also return a bool.
 * The interface inherits neither IConnectToDeviceHandler nor IDisposable, so an IGsmProvider-typed
 * value cannot be passed where either is required.
 */
namespace LanriNia.Communicator.GSM.BetulaEngine.GsmProvider
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using LanriNia.Communicator.GSM.BetulaEngine.Configure;
    using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
    using LanriNia.Communicator.GSMContracts;

    public interface IGsmProvider
    {
        #region Events
        event EventHandler CallAudioStarted;
        event EventHandler CallAudioStopped;
        event EventHandler<CallAvailabilityEventArgs> CallAvailabilityChanged;
        event EventHandler<CallStatusEventArgs> CallStatusChanged;

        event EventHandler<ConnectionStateEventArgs> ConnectionStatusChanged;
        event EventHandler DeviceSearchCompleted;
        /// <summary>
        /// Reports each found device as a SearchAbleDevice, while the _IBetulaEvents
        /// search-progress delegate carries only an int index.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<SearchAbleDevice>> DeviceSearchProgress;

        event EventHandler MessageDownloadCompleted;
        event EventHandler GsmFolderChanged;
        event EventHandler<ParameterizedEventArgs<int>> MapConnectFailed;
        event EventHandler<ParameterizedEventArgs<bool>> SendingMessageFailed;
        event EventHandler<ParameterizedEventArgs<bool>> MessageUpLoaded;
        event EventHandler NewMessageArrived;

        event EventHandler NewMessageReceived;
        event EventHandler<ParameterizedEventArgs<int>> PairingCompleted;
        event EventHandler<ParameterizedEventArgs<int>> PairingProgress;
        event EventHandler<PairingRequestEventArgs> PairingRequested;
        event EventHandler<SignalQualityChangedEventArgs> SignalQualityChanged;
        #endregion

        #region Properties

        bool CallingIsAvailable { get; }

        bool IsConnected { get; }

        bool IsConnecting { get; }

        bool IsDisconnected { get; }

        bool IsMasReadyForConnect { get; }

        bool IsPartlyOrFullyConnected { get; }

        int PairedDevicesCount { get; }

        int SignalStrength { get; }

        /// <summary>
        /// This is the only settable property; all other state here is read-only.
        /// </summary>
        bool UseDialingWhenConnect { get; set; }

        #endregion

        #region Public Methods

        void AcceptPairing();

        void Activate(string settingPath);

        void AnswerCall();

        void BondWithDevice(int deviceIndex);

        void CallStatusChangedHandler();

        void CancelBondDevice();

        void CancelConnect();

        void CancelMessageDownload();

        void Connect();

        void Deactivate();

        void Disconnect();

        /// <summary>
        /// Declared as a plain method, so a using statement cannot dispose an IGsmProvider-typed
        /// variable and the method must be called explicitly.
        /// </summary>
        void Dispose();

		List<ISMSMessage> GetAllDownloadedMessages();

        void ForgetAllPairedDevices();

        string GetPairedDeviceName();

        void HangUpCall();

        void InitializeBetula(string settingsPath);

        void PlaceCall(string phoneNumber);

        void RejectIncomingCall();

        /// <summary>
        /// SendMessage, SetGsmFolder and StartDownloadingMessages return a bool, while other
        /// outcomes, such as upload results, come through events.
        /// </summary>
        bool SendMessage(ISMSMessage message);

        void SendTtsBuffer(byte[] buffer);

        bool SetGsmFolder(string folderName);

        void SetLoggingEnabled(bool enabled);

        void StartDevicesSearch();

        bool StartDownloadingMessages(bool firstDownloadAfterConnect);

        void StopDevicesSearch();

        void StopSendingTts();

        void UpDateCurrentStat(bool forceUpdate);

        #endregion
    }
}
