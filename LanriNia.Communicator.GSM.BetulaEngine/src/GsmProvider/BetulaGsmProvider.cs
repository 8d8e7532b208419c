/*
 * Adapts a Betula engine object to the IGsmProvider contract. Public methods pass straight through
 * to the engine's connection, call, message, device search and audio handlers. Private handler
 * methods turn engine state into the provider's public events. Connection state is held in a
 * ConnectionStatusHandler: UpDateCurrentStat refreshes it from the engine's control, HFP and MAP
 * states and compares the status before and after to decide whether to raise
 * ConnectionStatusChanged. Call audio output follows the shared calls-sound device, which is set
 * on Connect and again whenever the audio device manager reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using BetulaWrapperLib;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.GSM.BetulaEngine.Configure;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.Utilities;
using DialDirection = LanriNia.Communicator.GSMContracts.DialDirection;

namespace LanriNia.Communicator.GSM.BetulaEngine.GsmProvider
{
    internal partial class BetulaGsmProvider : IGsmProvider
    {
        /// <summary>
        /// Holds the combined connection state fed by UpDateCurrentStat; IsConnected, IsConnecting,
        /// IsDisconnected, IsMasReadyForConnect and IsPartlyOrFullyConnected query it instead of
        /// the engine.
        /// </summary>
        private readonly ConnectionStatusHandler _connectionStatusHandler;

        private bool _isInitialized = false;

        /// <summary>
        /// Created in the constructor and set to null by Dispose; almost every member dereferences
        /// it, so it must be non-null for them to work.
        /// </summary>
        private Betula _betula;

        /// <summary>
        /// Each event here starts with an empty handler, so raising it needs no null check even
        /// when nothing has subscribed.
        /// </summary>
        public event EventHandler<ConnectionStateEventArgs> ConnectionStatusChanged = (sender, b) => { };

        public event EventHandler<CallAvailabilityEventArgs> CallAvailabilityChanged = (sender, b) => { };

        public event EventHandler<SignalQualityChangedEventArgs> SignalQualityChanged = (sender, args) => { };

        public event EventHandler<CallStatusEventArgs> CallStatusChanged = (sender, args) => { };

        public event EventHandler CallAudioStarted = (sender, b) => { };

        public event EventHandler CallAudioStopped = (sender, b) => { };

        public event EventHandler<PairingRequestEventArgs> PairingRequested = (sender, args) => { };

        public event EventHandler<ParameterizedEventArgs<int>> PairingProgress = (sender, args) => { };

        public event EventHandler<ParameterizedEventArgs<int>> PairingCompleted = (sender, args) => { };

        public event EventHandler DeviceSearchCompleted = (sender, b) => { };

        public event EventHandler<ParameterizedEventArgs<SearchAbleDevice>> DeviceSearchProgress = (sender, args) => { };

        public event EventHandler MessageDownloadCompleted = (sender, b) => { };

        public event EventHandler GsmFolderChanged = (sender, b) => { };

        /// <summary>
        /// Unlike the other events, this one has no default empty handler, so it stays null until
        /// subscribed; OnMapConnectFailed therefore checks it before raising.
        /// </summary>
        public event EventHandler<ParameterizedEventArgs<int>> MapConnectFailed;

        public event EventHandler<ParameterizedEventArgs<bool>> SendingMessageFailed = (sender, b) => { };

        public event EventHandler<ParameterizedEventArgs<bool>> MessageUpLoaded = (sender, args) => { };

        public event EventHandler NewMessageArrived = (sender, args) => { };

        public event EventHandler NewMessageReceived = (sender, b) => { };

        /// <summary>
        /// True only when the engine's HFP state is exactly AVAILABLE; HfpStatusHandler relies on
        /// this to report availability.
        /// </summary>
        public bool CallingIsAvailable { get { return _betula.BetulaHfpState == BetulaHfpStatus.AVAILABLE; } }

        public bool IsConnected { get { return _connectionStatusHandler.GetConnectionStatus() == ConnectionState.Connected; } }

        public bool IsConnecting { get { return _connectionStatusHandler.GetIsConnecting(); } }

        public bool IsDisconnected { get { return _connectionStatusHandler.GetConnectionStatus() == ConnectionState.Disconnected; } }

        public bool IsMasReadyForConnect { get { return _connectionStatusHandler.GetIsMasReadyForConnect(); } }

        public bool IsPartlyOrFullyConnected { get { return _connectionStatusHandler.GetIsPartlyConnected(); } }

        public int PairedDevicesCount { get { return _betula.ConnectionHandler.NumPairedDevices; } }

        public int SignalStrength { get { return _betula.ConnectionHandler.SignalStrength; } }

        /// <summary>
        /// Reads and writes the engine call handler's CallingEnabled flag directly, so no local
        /// copy can drift out of step with the engine.
        /// </summary>
        public bool UseDialingWhenConnect { get { return _betula.CallHandler.CallingEnabled; } set { _betula.CallHandler.CallingEnabled = value; } }

        /// <summary>
        /// Subscribes to the shared audio device manager so later changes of the calls-sound output
        /// reach the engine; Dispose removes this subscription again.
        /// </summary>
        public BetulaGsmProvider()
        {
            _betula = new Betula();
            _connectionStatusHandler = new ConnectionStatusHandler();

            AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.SelectedOutputDeviceChanged +=
                SelectedOutputDeviceManagerOnSelectedOutputDeviceChanged;
        }

        public void AcceptPairing()
        {
            _betula.ConnectionHandler.AcceptPairing();
        }

        public void Activate(string settingPath)
        {
            Initialize();
            // Initialize runs first, so the provider's own setup is in place before the engine is
            // started with the shortened settings path.
            _betula.Activate(Utils.GetShortSettingsFilePath(settingPath));
        }

        public void AnswerCall()
        {
            _betula.CallHandler.AnswerCall();
        }

        public void BondWithDevice(int deviceIndex)
        {
            _betula.ConnectionHandler.BondWithDevice(deviceIndex);
        }

        /// <summary>
        /// Reads the engine's call state together with the number it reports, then raises
        /// CallStatusChanged with a matching dial state and direction. For example, INCOMING gives
        /// Initializing with InBound, DIALING gives Initializing with OutBound, and ACTIVE gives
        /// InProgress with Unknown direction.
        /// </summary>
        public void CallStatusChangedHandler()
        {
            string number;
            var betulaCallState = _betula.CallHandler.GetBetulaCallState(out number);
            switch (betulaCallState)
            {
                case BetulaCallState.NO_CALLS:
                    {
                        CallStatusChanged(this, new CallStatusEventArgs(DialState.Available, DialDirection.NoActiveCall, number));
                        break;
                    }
                // CALLING raises no event, so listeners keep the state they last received; any
                // state outside the listed cases is likewise ignored.
                case BetulaCallState.CALLING:
                    {
                        break;
                    }
                case BetulaCallState.DIALING:
                    {
                        CallStatusChanged(this, new CallStatusEventArgs(DialState.Initializing, DialDirection.OutBound, number));
                        break;
                    }
                case BetulaCallState.INCOMING:
                    {
                        CallStatusChanged(this, new CallStatusEventArgs(DialState.Initializing, DialDirection.InBound, number));
                        break;
                    }
                case BetulaCallState.ACTIVE:
                    {
                        CallStatusChanged(this, new CallStatusEventArgs(DialState.InProgress, DialDirection.Unknown, number));
                        break;
                    }
            }
        }

        public void CancelBondDevice()
        {
            _betula.ConnectionHandler.CancelBondDevice();
        }

        public void CancelConnect()
        {
            _betula.ConnectionHandler.CancelConnect();
        }

        public void CancelMessageDownload()
        {
            _betula.CancelMessageDownload();
        }

        public void Connect()
        {
            _betula.ConnectionHandler.ConnectToDevice(false);
            // After the connect request, the call audio output is set to the currently selected
            // calls-sound device, so the engine uses it without waiting for a device-change
            // notification.
            SetCallsSoundDevice();
        }

        public void Deactivate()
        {
            _betula.Deactivate();
            // The order is the reverse of Activate: the engine is deactivated first, and the local
            // state is torn down afterwards.
            Uninitialize();
        }

        public void Disconnect()
        {
            _betula.ConnectionHandler.Disconnect();
        }

        public void Dispose()
        {
            AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.SelectedOutputDeviceChanged -=
                SelectedOutputDeviceManagerOnSelectedOutputDeviceChanged;
            // After this, every member that reaches _betula would throw NullReferenceException, so
            // Dispose must be the last call; the engine itself is not deactivated here.
            _betula = null;
        }

        public List<ISMSMessage> GetAllDownloadedMessages()
        {
            var betulaMessages = _betula.MessageHandler.GetAllDownloadedMessages();
            // Each engine message is converted with ToEngineMessage into a newly built list, so
            // adding to or removing from the returned list leaves the engine's collection
            // untouched.
            return betulaMessages.Select(betulaMessage => betulaMessage.ToEngineMessage()).ToList();
        }

        public void ForgetAllPairedDevices()
        {
            _betula.ConnectionHandler.ForgetAllPairedDevices();
        }

        public string GetPairedDeviceName()
        {
            // With zero or fewer paired devices, an empty string is returned and the engine is not
            // asked for a name.
            if (PairedDevicesCount <= 0)
            {
                return string.Empty;
            }
            return _betula.ConnectionHandler.PairedDeviceName;
        }

        public void HangUpCall()
        {
            _betula.CallHandler.HangUp();
        }

        /// <summary>
        /// Passes the local machine name along with the path; unlike Activate, this path is not
        /// shortened first.
        /// </summary>
        public void InitializeBetula(string settingsPath)
        {
            _betula.Initialize(Environment.MachineName, settingsPath);
        }

        public void PlaceCall(string phoneNumber)
        {
            // PlaceCall takes a ref argument, so the parameter's local copy is passed; anything
            // the engine writes into it is discarded on return.
            _betula.CallHandler.PlaceCall(ref phoneNumber);
        }

        public void RejectIncomingCall()
        {
            _betula.CallHandler.RejectIncomingCall();
        }

        public bool SendMessage(ISMSMessage message)
        {
            // Only the message's phone number and text go to the engine, and its boolean result is
            // returned as is.
            return _betula.MessageHandler.SendTextMessage(message.PhoneNumber, message.Text);
        }

        public void SendTtsBuffer(byte[] buffer)
        {
            // Copies the managed bytes into unmanaged memory so the engine can read them through
            // an address; for a 320-byte buffer, 320 bytes are allocated, copied and passed with
            // length 320.
            var unmanagedBuffer = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, unmanagedBuffer, buffer.Length);
            _betula.AudioHandler.SendTtsBuffer(unmanagedBuffer.ToInt32(), buffer.Length);
            // The unmanaged block is freed as soon as the engine call returns, so the engine must
            // have finished reading it by then.
            Marshal.FreeHGlobal(unmanagedBuffer);
        }

        public bool SetGsmFolder(string folderName)
        {
            return _betula.MessageHandler.SetFolder(folderName);
        }

        public void SetLoggingEnabled(bool enabled)
        {
            _betula.EnableDisableLogging(enabled);
        }

        public void StartDevicesSearch()
        {
            _betula.DeviceSearchHandler.StartDevicesSearch();
        }

        public bool StartDownloadingMessages(bool firstDownloadAfterConnect)
        {
            // The flag is forwarded unchanged, and the engine's success result is returned to the
            // caller.
            return _betula.MessageHandler.StartDownloadMessages(firstDownloadAfterConnect);
        }

        public void StopDevicesSearch()
        {
            _betula.DeviceSearchHandler.StopDevicesSearch();
        }

        public void StopSendingTts()
        {
            _betula.AudioHandler.StopSendingTts();
        }

        /// <summary>
        /// Snapshots the combined status, feeds the engine's current control, HFP and MAP states
        /// into the status handler, then raises ConnectionStatusChanged only if the combined status
        /// changed or forceUpdate is true. For example, going from Disconnected to Connected raises
        /// it, while an HFP change that leaves the combined status the same raises nothing unless
        /// forced.
        /// </summary>
        public void UpDateCurrentStat(bool forceUpdate)
        {
            // This must be read before the three updates below; read afterwards, it would always
            // equal the new status and no change would ever be reported.
            var currentgsmconnectionstatus = _connectionStatusHandler.GetConnectionStatus();
            _connectionStatusHandler.UpdateCtrlConnectionStatus(_betula.BetulaControlState);
            _connectionStatusHandler.UpdateHfpConnectionStatus(_betula.ConnectionHandler.HfpConnectionState);
            _connectionStatusHandler.UpdateMapConnectionStatus(_betula.ConnectionHandler.MapConnectionState);
            var newgsmconnectionstatus = _connectionStatusHandler.GetConnectionStatus();
            if (currentgsmconnectionstatus != newgsmconnectionstatus || forceUpdate)
            {
                ConnectionStatusChanged(this, new ConnectionStateEventArgs(newgsmconnectionstatus));
            }
        }

        /// <summary>
        /// Forwards to CallAudioStarted with EventArgs.Empty; thanks to the default empty handler,
        /// this is harmless when nobody listens.
        /// </summary>
        private void CallAudioStartedHandler()
        {
            CallAudioStarted(this, EventArgs.Empty);
        }

        private void CallAudioStoppedHandler()
        {
            CallAudioStopped(this, EventArgs.Empty);
        }

        private void ConnectionStatusChangedHandler()
        {
            // Not forced, so listeners hear about connection changes only when the combined status
            // actually differs.
            UpDateCurrentStat(false);
        }

        private void DeviceSearchCompletedHandler()
        {
            DeviceSearchCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Looks up the found device by index, narrowed to short for the engine call. It is
        /// reported only if the engine marks it valid and its profile is known. HFPandMAP maps to
        /// HfpAndMap, and any other known profile is reported as Hfp. The int index as received is
        /// stored in the SearchAbleDevice, so listeners get the same index the engine reported.
        /// </summary>
        private void DeviceSearchProgressHandler(int foundDeviceIndex)
        {
            var searchAbleDevice = _betula.DeviceSearchHandler.GetSearchAbleDevice((short)foundDeviceIndex);
            if (searchAbleDevice.IsValideDevice && searchAbleDevice.SupportedProfile != ProfileSupport.UNKNOWN)
            {
                PhoneProfileSupport deviceSupported = PhoneProfileSupport.Hfp;
                if (searchAbleDevice.SupportedProfile == ProfileSupport.HFPandMAP)
                {
                    deviceSupported = PhoneProfileSupport.HfpAndMap;
                }
                var searchAbleDevice2 = new SearchAbleDevice(searchAbleDevice.DeviceName, deviceSupported, foundDeviceIndex);
                DeviceSearchProgress(this, new ParameterizedEventArgs<SearchAbleDevice>(searchAbleDevice2));
            }
        }

        private void OnMessageDownloadCompleted()
        {
            MessageDownloadCompleted(this, EventArgs.Empty);
        }

        private void HfpStatusHandler()
        {
            // A single HFP status notification raises both events, so call availability and signal
            // strength always reach listeners together. Availability maps to Available only when the
            // HFP state is AVAILABLE; every other state reports Unavailable.
            var callingAvailable = CallingIsAvailable ? Communicator.GSMContracts.DialState.Available : Communicator.GSMContracts.DialState.Unavailable;
            CallAvailabilityChanged(this, new CallAvailabilityEventArgs(callingAvailable));
            SignalQualityChanged(this, new SignalQualityChangedEventArgs(SignalStrength));
        }

        private void SendingMessageFailedHandler(bool sentsuccessfuly)
        {
            // The engine's flag is passed on unchanged as the event argument; this handler does
            // not inspect it.
            SendingMessageFailed(this, new ParameterizedEventArgs<bool>(sentsuccessfuly));
        }

        private void MapFolderChangedHandler()
        {
            GsmFolderChanged(this, EventArgs.Empty);
        }

        private void MessageUploadCompletedHandler(bool sentsuccessfuly)
        {
            MessageUpLoaded(this, new ParameterizedEventArgs<bool>(sentsuccessfuly));
        }

        private void NewMessageArrivedHandler()
        {
            NewMessageArrived(this, EventArgs.Empty);
        }

        private void NewMessageReceivedHandler()
        {
            NewMessageReceived(this, EventArgs.Empty);
        }

        private void OnMapConnectFailed(int errorcode)
        {
            if (MapConnectFailed != null)
            {
                MapConnectFailed(this, new ParameterizedEventArgs<int>(errorcode));
            }
        }

        private void PairingCompletedHandler(int npairingresult)
        {
            PairingCompleted(this, new ParameterizedEventArgs<int>(npairingresult));
        }

        private void PairingProgressHandler(int npairingprogresseventtype)
        {
            PairingProgress(this, new ParameterizedEventArgs<int>(npairingprogresseventtype));
        }

        /// <summary>
        /// Device name and pin are forwarded unchanged in the event arguments.
        /// </summary>
        private void PairingRequestedHandler(string devicename, int pin)
        {
            PairingRequested(this, new PairingRequestEventArgs(devicename, pin));
        }

        /// <summary>
        /// Reacts only to changes of the calls-sound output and ignores other sound types. The
        /// device id is wrapped in braces, so an id abc becomes {abc}, the same form
        /// SetCallsSoundDevice sends.
        /// </summary>
        private void SelectedOutputDeviceManagerOnSelectedOutputDeviceChanged(object sender, SelectedOutputDeviceChangedEventArgs selectedOutputDeviceChangedEventArgs)
        {
            if (selectedOutputDeviceChangedEventArgs.ChangedSoundType == SoundType.CallsSound)
            {
                _betula.AudioHandler.SetOutputDevice("{" + selectedOutputDeviceChangedEventArgs.SelectedDeviceId + "}");
            }
        }

        /// <summary>
        /// Reads the calls-sound device from the shared audio manager and hands its system id to
        /// the engine, braced the same way as in the change handler.
        /// </summary>
        private void SetCallsSoundDevice()
        {
            var callsSoundDevice =
                AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.GetOutputDevice(SoundType.CallsSound);
            _betula.AudioHandler.SetOutputDevice("{" + callsSoundDevice.SystemDeviceId + "}");
        }
    }
}
