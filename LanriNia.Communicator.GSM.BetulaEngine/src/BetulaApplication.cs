/*
 * Acts as the single entry point for a GSM phone link over Bluetooth: it builds a provider, a
 * message handler, audio, hardware and power handlers, and a current state object. It passes each
 * user command (connect, dial, hang up, sync, send) to the current state object, which is swapped
 * only through ChangeApplicationState. It relays provider and message-handler callbacks to its own
 * public events. Activate must run before a connect: it initializes the engine while the state is
 * NotInitialized, and Deactivate returns it there. Disconnect saves the message store, then polls
 * until the provider reports that the cancel or disconnect finished.
 */
extern alias GsmLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine
{
    public class BetulaApplication : IGSMApplication, IBetulaApplication
    {
        /// <summary>
        /// Polling cap for WaitForCancel: 4500 polls at 10 ms each allow about 45 s of sleeping
        /// before giving up.
        /// </summary>
        private const int MaxCancelWaitCount = 4500;
        /// <summary>
        /// Polling cap for WaitForDisconnect: 2500 polls at 10 ms each allow about 25 s of
        /// sleeping.
        /// </summary>
        private const int MaxDisconnectWaitCount = 2500;
        private const int WaitForCancelSleepTime = 10;
        /// <summary>
        /// Fixed 1 s pause added after either wait loop, whether the loop ended on its condition or
        /// on its cap.
        /// </summary>
        private const int WaitForDisconnectFinalizationSleepTime = 1000;
        private const int WaitForDisconnectSleepTime = 10;
        private readonly BetulaAudioHandler _audioHandler;
        private readonly BetulaEngineStateHandler _betulaEngineStateHandler;
        private readonly BtHardwareEnabledHandler _bluetoothHardwareEnabledHandler;
        private readonly PowerModeHandler _powerModeHandler;
        private readonly SignalQuality _signalQuality;
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private IBlueTooth _bluetoothHwHandle;
        /// <summary>
        /// Holds the state object that receives every delegated command; it is replaced only in
        /// ChangeApplicationState.
        /// </summary>
        private BetulaEngineState _currentApplicationState;
        private IGsmProvider _gsmProvider;
        /// <summary>
        /// Re-entry guard for Disconnect, which pumps UI messages while it waits and so can be
        /// called again before it returns.
        /// </summary>
        private bool _isDisconnecting;
        private MessageHandler _messageHandler;
        /// <summary>
        /// Last level passed to UpdateSignalQualityChangedHandler. It starts at 0, so a first
        /// report of 0 raises no event.
        /// </summary>
        private int _oldSignalQualityLevel;
        private string _settingsPath;

        /// <summary>
        /// Subscribes to provider and message-handler events first, then creates the NotInitialized
        /// state and calls InitializeState on it directly, so construction raises no StateChange.
        /// </summary>
        public BetulaApplication()
        {
            _gsmProvider = new BetulaGsmProvider();
            _bluetoothHwHandle = Device.Instance.BlueTooth;
            _messageHandler = new MessageHandler(this, new GsmLib::LanriNia.Communicator.GSM.MessageStore(true), _gsmProvider);
            _messageHandler.FolderUpdated += MessageFolderUpdatedHandler;
            _messageHandler.SendOutboxResult += MessagesSendResultHandler;

            // Relays the provider's new-message notification without its arguments, because
            // NewMessageArrived takes none.
            _gsmProvider.NewMessageReceived += (o, e) =>
            {
                if (NewMessageArrived != null)
                {
                    NewMessageArrived();
                }
            };
            _gsmProvider.MapConnectFailed += OnMapConnectFailed;
            _gsmProvider.SignalQualityChanged += OnSignalQualityChanged;
            
            _oldSignalQualityLevel = 0;
            _signalQuality = new SignalQuality(0);

            DialerInfo = new DialerInfo();
            AutodeleteSettings = new AutodeleteSettings();

            _currentApplicationState = new NotInitializedState(this, _gsmProvider);
            _currentApplicationState.InitializeState();

            _betulaEngineStateHandler = new BetulaEngineStateHandler(this, _gsmProvider, _bluetoothHwHandle);

            _audioHandler = new BetulaAudioHandler(_gsmProvider);

            _bluetoothHardwareEnabledHandler = new BtHardwareEnabledHandler(this, _bluetoothHwHandle);
            _bluetoothHardwareEnabledHandler.Initialize();

            _powerModeHandler = new PowerModeHandler(this);
        }

        public event DeviceStateChangeHandler DeviceStateChanged;

        public event DialerInfoChangedHandler DialerInfoChanged;

        public event LogHandler LogEvent;

        public event MessageFolderChangedHandler MessageFolderChanged;

        public event NewMessageArrivedHandler NewMessageArrived;

        public event SynchronizeResultHandler SynchronizeResult;

        public event SynchronizeDeletedMessagesHandler SynchronizeDeletedMessagesResult;

        public event SendOutboxResultHandler SendOutboxResult;

        public event SignalQualityChangedHandler SignalQualityChanged;

        public event GSMApplicationStateChangeHandler StateChange;

        public event UserNotificationHandler UserNotification;

        public GSMApplicationStateType ApplicationState
        {
            get { return _currentApplicationState.GsmApplicationStateType; }
        }

        public DialerInfo DialerInfo { get; private set; }

        /// <summary>
        /// Set true by Disconnect; set false by Activate, and by Connect when a connect is actually
        /// started.
        /// </summary>
        public bool DisconnectedOnPurpose { get; set; }

        public bool GSMDeviceConnected
        {
            get { return _gsmProvider.IsConnected; }
        }

        public string GSMDeviceModel
        {
            get { return GetPairedDeviceName(); }
        }

        public bool LoggingEnabled { get; set; }

        public AutodeleteSettings AutodeleteSettings { get; private set; }

        public IMessageStore MessageStore
        {
            get { return _messageHandler.MessageStore; }
        }

        public string SettingsFilePath
        {
            get { return _settingsPath; }
            set { _settingsPath = value; }
        }

        public ISignalQuality SignalQuality
        {
            get { return _signalQuality; }
        }

        public bool UnpairAfterDisconnect { get; set; }

        public bool UseDialingWhenConnect
        {
            get { return _gsmProvider.UseDialingWhenConnect; }
            set { _gsmProvider.UseDialingWhenConnect = value; }
        }

        public bool UseEchoCancelation { get; set; }

        /// <summary>
        /// Does nothing while the Bluetooth hardware is unavailable. Otherwise it runs these steps
        /// in order: engine init (only from NotInitialized), state handler, audio, provider
        /// activation with the settings path, then a forced status refresh.
        /// </summary>
        public void Activate()
        {
            if (!_bluetoothHwHandle.IsAvailable)
            {
                return;
            }

            DisconnectedOnPurpose = false;

            // Only the NotInitialized state re-initializes the engine, using the current
            // LoggingEnabled value. The other steps run in every available state.
            if (_currentApplicationState.GsmApplicationStateType == GSMApplicationStateType.NotInitialized)
            {
                _gsmProvider.SetLoggingEnabled(LoggingEnabled);
                _currentApplicationState.InitializeBetula();
            }

            _betulaEngineStateHandler.Initialize();

            _audioHandler.Activate();

            _gsmProvider.Activate(_settingsPath);
            _gsmProvider.UpDateCurrentStat(true);
        }

        public void AnswerCall()
        {
            _currentApplicationState.AnswerCall();
        }

        /// <summary>
        /// Takes no action when the requested state equals the current one, so no re-init and no
        /// duplicate StateChange. Otherwise it uninitializes the old state before the new one is
        /// created.
        /// </summary>
        public void ChangeApplicationState(GSMApplicationStateType newState)
        {
            if (_currentApplicationState != null)
            {
                if (CurrentStateIsSameAsNew(newState))
                {
                    return;
                }

                _currentApplicationState.UnInitializeState();
            }

            // If the factory returns null, the field stays null and neither InitializeState nor
            // StateChange runs.
            _currentApplicationState = newState.CreateBetulaEngineState(this, _gsmProvider);
            
            if( _currentApplicationState == null)
            {
                return;
            }

            _currentApplicationState.InitializeState();
            UpdateStateChange(_currentApplicationState.GsmApplicationStateType);
        }

        public void Connect()
        {
            // Passes -1, the same value SearchForDevice returns, as the id.
            Connect(-1);
        }

        public void Connect(int id)
        {
            // A normal connect clears any pending unpair request set by ForgetPairedDevice.
            UnpairAfterDisconnect = false;

            // A connect is started only from DisconnectedPaired. The message store is loaded from the settings
            // path in every state, even when no connect is started.
            if (_currentApplicationState.GsmApplicationStateType == GSMApplicationStateType.DisconnectedPaired)
            {
                DisconnectedOnPurpose = false;
                _currentApplicationState.ConnectToDevice();
            }

            MessageStore.Load(_settingsPath);
        }

        /// <summary>
        /// Returns early if the hardware is not available for disconnect. Otherwise it tears down
        /// the provider, audio and state handler, then forces NotInitialized so the next Activate
        /// re-initializes the engine.
        /// </summary>
        public void Deactivate()
        {
            if (!_bluetoothHwHandle.IsAvailableForDisconnect)
            {
                return;
            }

            _gsmProvider.Deactivate();
            _audioHandler.Deactivate();
            _betulaEngineStateHandler.UnInitialize();

            ChangeApplicationState(GSMApplicationStateType.NotInitialized);
        }

        public void Delete(int index, FolderType folder)
        {
            MessageStore.Delete(index, folder);
        }

        public void Dial(string phoneNumber)
        {
            _currentApplicationState.PlaceCall(phoneNumber);
        }

        /// <summary>
        /// Blocking disconnect: it saves messages, cancels work in progress and waits for the
        /// provider to report it has disconnected. When the provider is neither partly nor fully
        /// connected, only the save and the DisconnectedOnPurpose flag take effect.
        /// </summary>
        public void Disconnect()
        {
            if (_isDisconnecting)
            {
                return;
            }
            _isDisconnecting = true;
            
            // The message store is saved before any link teardown starts.
            MessageStore.Save(_settingsPath);
            DisconnectedOnPurpose = true;
            if (_gsmProvider.IsPartlyOrFullyConnected)
            {
                // Message download is cancelled first, so no download is still running when the
                // link goes down.
                _gsmProvider.CancelMessageDownload();
                if (_gsmProvider.IsConnecting)
                {
                    _gsmProvider.CancelConnect();
                    // An in-progress connect must finish cancelling before the state's Disconnect
                    // is issued.
                    WaitForCancel();
                }
                _currentApplicationState.Disconnect();
                WaitForDisconnect();
            }
            _isDisconnecting = false;
        }

        /// <summary>
        /// Uninitializes the hardware handler and disposes the power handler, provider, message
        /// handler and state, clearing each reference after use.
        /// </summary>
        public void Dispose()
        {
            _bluetoothHardwareEnabledHandler.Uninitialize();
            _powerModeHandler.Dispose();
            _bluetoothHwHandle = null;
            _gsmProvider.Dispose();
            _gsmProvider = null;
            _messageHandler.Dispose();
            _messageHandler = null;
            _currentApplicationState.Dispose();
            _currentApplicationState = null;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Marks the device for unpairing after disconnect, asks the state to forget all pairings,
        /// then forces a status refresh.
        /// </summary>
        public void ForgetPairedDevice()
        {
            UnpairAfterDisconnect = true;
            _currentApplicationState.ForgetAllPairedDevices();
            _gsmProvider.UpDateCurrentStat(true);
        }

        public string GetPairedDeviceName()
        {
            return _gsmProvider.GetPairedDeviceName();
        }

        /// <summary>
        /// Hang-up is forwarded only in states where a call can exist.
        /// </summary>
        public void HangUp()
        {
            // Hang-up is forwarded only in ConnectHfpOnly or Connected. In all other states the
            // call is ignored.
            if (_currentApplicationState.GsmApplicationStateType == GSMApplicationStateType.ConnectHfpOnly ||
                _currentApplicationState.GsmApplicationStateType == GSMApplicationStateType.Connected)
            {
                _currentApplicationState.HangUp();
            }
        }

        public void ReConnect(int id)
        {
            // From DisconnectedPaired, this only switches to Connecting. From Connected or ConnectHfpOnly, it
            // does a full Disconnect followed by Connect. Every other state is left as is.
            if (_currentApplicationState.GsmApplicationStateType == GSMApplicationStateType.DisconnectedPaired)
            {
                ChangeApplicationState(GSMApplicationStateType.Connecting);
                return;
            }

            if (_currentApplicationState.GsmApplicationStateType == GSMApplicationStateType.Connected ||
                _currentApplicationState.GsmApplicationStateType == GSMApplicationStateType.ConnectHfpOnly)
            {
                Disconnect();
                Connect();
            }
        }

        public int SearchForDevice(IWin32Window owner)
        {
            _currentApplicationState.SearchForDevice(owner);
            // Returns -1 whatever the search produced.
            return -1;
        }

        /// <summary>
        /// The phone keeps its own deleted items: the engine has nothing to delete on it.
        /// </summary>
        public void SynchronizeDeletedItems()
        {
        }

        public void SendOutbox()
        {
            _currentApplicationState.SendOutbox(_messageHandler);
        }

        public int SynchronizeInbox()
        {
            return _currentApplicationState.SynchronizeInbox();
        }

        /// <summary>
        /// Public so that state objects holding this instance can raise device-state changes.
        /// </summary>
        public void UpdateDeviceState(GSMDeviceStateType newState, DeviceConnectedTransition transition, bool idle, object details = null)
        {
            if (DeviceStateChanged != null)
            {
                DeviceStateChanged(newState, transition, idle, details);
            }
        }

        public void UpdateDialerInfoChanged(DialerInfo dialerInfo)
        {
            if (DialerInfoChanged != null)
            {
                DialerInfoChanged(dialerInfo);
            }
        }

        public void UpdateLogHandler(string source, string message)
        {
            if (LogEvent == null)
            {
                return;
            }
            // Every log item is sent at error level with empty extra details.
            var logItem = new LogItem(source, message, string.Empty, LogLevel.Error);

            LogEvent(logItem);
        }

        /// <summary>
        /// Raises SignalQualityChanged only when the level differs from the last one. For example,
        /// reports of 3, 3 and then 2 raise two events: one for 3 and one for 2.
        /// </summary>
        public void UpdateSignalQualityChangedHandler(int newLevel)
        {
            if (_oldSignalQualityLevel != newLevel)
            {
                _signalQuality.UpdateCurrentLevel(newLevel);
                if (SignalQualityChanged != null)
                {
                    SignalQualityChanged(_signalQuality);
                }
            }
            // Stored even when unchanged, so the next comparison uses the latest report.
            _oldSignalQualityLevel = newLevel;
        }

        public void UpdateUserNotificationHandler(string message, string details)
        {
            if (UserNotification != null)
            {
                UserNotification(message, details);
            }
        }

        public void UpdateSynchronizeResultHandler(int id, int count)
        {
            if (SynchronizeResult != null)
            {
                SynchronizeResult(id, count);
            }
        }

        public void UpdateSynchronizeDeletedMessagesHandler(int id, int count)
        {
            if (SynchronizeDeletedMessagesResult != null)
            {
                SynchronizeDeletedMessagesResult(id, count);
            }
        }

        private void UpdateMessageFolderChangedHandler(FolderType folder)
        {
            if (MessageFolderChanged != null)
            {
                MessageFolderChanged(folder);
            }
        }

        private void UpdateStateChange(GSMApplicationStateType gsmApplicationStateType)
        {
            if (StateChange != null)
            {
                StateChange(gsmApplicationStateType);
            }
        }

        private bool CurrentStateIsSameAsNew(GSMApplicationStateType newState)
        {
            return (_currentApplicationState.GsmApplicationStateType == newState);
        }

        /// <summary>
        /// Always reports the Inbox folder, whatever folder changed. When the args ask for it, it
        /// also announces an idle, newly connected device.
        /// </summary>
        private void MessageFolderUpdatedHandler(object sender, MessageHandlerFolderUpdatedEventArgs e)
        {
            UpdateMessageFolderChangedHandler(FolderType.Inbox);
            if (e.UpdateConnectionState)
            {
                UpdateDeviceState(GSMDeviceStateType.Idle, DeviceConnectedTransition.DisconnectedToConnected, true, null);
            }
        }

        /// <summary>
        /// Splits the result dictionary into two parallel arrays, so index i of both refers to the
        /// same message. A null dictionary still raises the event, with two empty arrays.
        /// </summary>
        private void MessagesSendResultHandler(object sender, ParameterizedEventArgs<Dictionary<ISMSMessage, bool>> e)
        {
            var smsMessages = new List<ISMSMessage>();
            var resultMessages = new List<bool>();
            if (e.Value != null)
            {
                foreach (var pair in e.Value)
                {
                    smsMessages.Add(pair.Key);
                    resultMessages.Add(pair.Value);
                }
            }
            if (SendOutboxResult != null)
            {
                SendOutboxResult(smsMessages.ToArray(), resultMessages.ToArray());
            }
        }

        /// <summary>
        /// A failed MAP connect is only logged; the state is not changed.
        /// </summary>
        private void OnMapConnectFailed(object sender, ParameterizedEventArgs<int> e)
        {
            UpdateLogHandler("BetulaApplication", "OnMapConnectFailed");
        }

        private void OnSignalQualityChanged(object sender, SignalQualityChangedEventArgs e)
        {
            UpdateSignalQualityChangedHandler(e.SignalStrength);
        }

        /// <summary>
        /// Polls every 10 ms while the provider still reports connecting, for at most 4500 polls,
        /// then pauses 1 s more.
        /// </summary>
        private void WaitForCancel()
        {
            _stopwatch.Start();
            for (var i = 0; _gsmProvider.IsConnecting && i < MaxCancelWaitCount; i++)
            {
                Thread.Sleep(WaitForCancelSleepTime);
                // Pumps pending UI messages so the window stays responsive and queued callbacks
                // can run during the wait.
                Application.DoEvents();
            }
            _stopwatch.Stop();
            _stopwatch.Reset();
            Thread.Sleep(WaitForDisconnectFinalizationSleepTime);
        }

        /// <summary>
        /// Polls every 10 ms until the provider reports disconnected, for at most 2500 polls, then
        /// pauses 1 s. The caller continues even if the cap is reached while still connected.
        /// </summary>
        private void WaitForDisconnect()
        {
            _stopwatch.Start();
            for (var i = 0; !_gsmProvider.IsDisconnected && i < MaxDisconnectWaitCount; i++)
            {
                Thread.Sleep(WaitForDisconnectSleepTime);
                Application.DoEvents();
            }
            _stopwatch.Stop();
            _stopwatch.Reset();
            Thread.Sleep(WaitForDisconnectFinalizationSleepTime);
        }
    }
}
