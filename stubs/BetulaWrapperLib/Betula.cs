// Stand-in for the Bluetooth phone engine's COM class (BetulaWrapperLib.Betula): there is no radio or phone here; it keeps and reports the state that the calls set.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BetulaWrapperLib
{
    /// <summary>
    /// The engine answers a call through its events after the call returns: through the message loop of the
    /// thread that created it, as a COM object's events come, or in order on a worker thread where that thread has none.
    /// </summary>
    public class Betula
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly object _eventsLock = new object();
        private Task _events = Task.FromResult(0);

        public Betula()
        {
            BetulaControlState = BetulaControlState.INITIALIZING;
            BetulaHfpState = BetulaHfpStatus.UNAVAILABLE;
            ConnectionHandler = new BetulaConnection(this);
            CallHandler = new BetulaCalls(this);
            MessageHandler = new BetulaMessages(this);
            AudioHandler = new BetulaAudio();
            DeviceSearchHandler = new BetulaDeviceSearch(this);
        }

        public event _IBetulaEvents_OnConnectionLostEventHandler OnConnectionLost;
        public event _IBetulaEvents_OnCallAudioStoppedEventHandler OnCallAudioStopped;
        public event _IBetulaEvents_OnCallAudioStartedEventHandler OnCallAudioStarted;
        public event _IBetulaEvents_OnHfpStatusChangedEventHandler OnHfpStatusChanged;
        public event _IBetulaEvents_OnHfpConnectionStatusChangedEventHandler OnHfpConnectionStatusChanged;
        public event _IBetulaEvents_OnUpdatePairingRequestEventHandler OnUpdatePairingRequest;
        public event _IBetulaEvents_OnPairingProgressEventHandler OnPairingProgress;
        public event _IBetulaEvents_OnPairingCompleteEventHandler OnPairingComplete;
        public event _IBetulaEvents_OnDeviceSearchCompleteEventHandler OnDeviceSearchComplete;
        public event _IBetulaEvents_OnDeviceSearchProgressEventHandler OnDeviceSearchProgress;
        public event _IBetulaEvents_OnConnectionStateChangedEventHandler OnConnectionStateChanged;
        public event _IBetulaEvents_OnMapConnectFailedEventHandler OnMapConnectFailed;
        public event _IBetulaEvents_OnFolderChangedEventHandler OnFolderChanged;
        public event _IBetulaEvents_OnMapStatusChangedEventHandler OnMapStatusChanged;
        public event _IBetulaEvents_OnMapNewMessageArrivedEventHandler OnMapNewMessageArrived;
        public event _IBetulaEvents_OnMapNewMessageEventHandler OnMapNewMessage;
        public event _IBetulaEvents_OnMessageDownloadCompletedEventHandler OnMessageDownloadCompleted;
        public event _IBetulaEvents_OnSendingMessageFailedEventHandler OnSendingMessageFailed;
        public event _IBetulaEvents_OnMessageUploadCompletedEventHandler OnMessageUploadCompleted;
        public event _IBetulaEvents_OnCallStatusChangedEventHandler OnCallStatusChanged;
        public event _IBetulaEvents_OnCtrlStatusChangedEventHandler OnCtrlStatusChanged;

        public BetulaControlState BetulaControlState { get; private set; }

        public BetulaHfpStatus BetulaHfpState { get; private set; }

        public BetulaConnection ConnectionHandler { get; private set; }

        public BetulaCalls CallHandler { get; private set; }

        public BetulaMessages MessageHandler { get; private set; }

        public BetulaAudio AudioHandler { get; private set; }

        public BetulaDeviceSearch DeviceSearchHandler { get; private set; }

        public string MachineName { get; private set; }

        public string SettingsPath { get; private set; }

        public bool LoggingEnabled { get; private set; }

        public void Initialize(string machineName, string settingsPath)
        {
            MachineName = machineName;
            SettingsPath = settingsPath;
        }

        public void Activate(string settingsPath)
        {
            SettingsPath = settingsPath;
            SetControlState(BetulaControlState.IDLE);
        }

        public void Deactivate()
        {
            ConnectionHandler.Disconnect();
            SetControlState(BetulaControlState.INITIALIZING);
        }

        public void EnableDisableLogging(bool enabled)
        {
            LoggingEnabled = enabled;
        }

        /// <summary>A download ends within the call that starts it, so there is nothing left to cancel.</summary>
        public void CancelMessageDownload()
        {
        }

        internal void SetControlState(BetulaControlState state)
        {
            BetulaControlState = state;
            Raise(() => OnCtrlStatusChanged?.Invoke());
        }

        internal void SetLinks(HfpConStatus hfp, MapConStatus map)
        {
            ConnectionHandler.HfpConnectionState = hfp;
            ConnectionHandler.MapConnectionState = map;
            BetulaHfpState = hfp == HfpConStatus.CONNECTED ? BetulaHfpStatus.AVAILABLE : BetulaHfpStatus.UNAVAILABLE;
            Raise(() => OnConnectionStateChanged?.Invoke());
            Raise(() => OnHfpStatusChanged?.Invoke());
        }

        internal void RaiseCallStatusChanged() => Raise(() => OnCallStatusChanged?.Invoke());
        internal void RaiseFolderChanged() => Raise(() => OnFolderChanged?.Invoke());
        internal void RaiseMessageUploadCompleted(bool sent) => Raise(() => OnMessageUploadCompleted?.Invoke(sent));
        internal void RaiseMessageDownloadCompleted() => Raise(() => OnMessageDownloadCompleted?.Invoke());
        internal void RaisePairingComplete(int result) => Raise(() => OnPairingComplete?.Invoke(result));
        internal void RaiseDeviceSearchComplete() => Raise(() => OnDeviceSearchComplete?.Invoke());

        private void Raise(Action raise)
        {
            if (_context != null)
            {
                _context.Post(state => raise(), null);
                return;
            }
            lock (_eventsLock)
            {
                _events = _events.ContinueWith(t => raise(), TaskScheduler.Default);
            }
        }
    }

    public class BetulaConnection
    {
        /// <summary>The pairing result the engine reports when the device asked for was not found (no radio finds any here).</summary>
        private const int PairingResultNotFound = 3;

        private readonly Betula _betula;
        private readonly List<string> _pairedDevices = new List<string>();

        internal BetulaConnection(Betula betula)
        {
            _betula = betula;
            HfpConnectionState = HfpConStatus.DISCONNECTED;
            MapConnectionState = MapConStatus.MAPDISCONNECTED;
        }

        public HfpConStatus HfpConnectionState { get; internal set; }

        public MapConStatus MapConnectionState { get; internal set; }

        public int NumPairedDevices => _pairedDevices.Count;

        public string PairedDeviceName => _pairedDevices.Count > 0 ? _pairedDevices[_pairedDevices.Count - 1] : string.Empty;

        /// <summary>No radio, so no signal.</summary>
        public int SignalStrength => 0;

        /// <summary>Connects both profiles to the paired phone; with none paired there is nothing to connect to.</summary>
        public void ConnectToDevice(bool flag)
        {
            if (_pairedDevices.Count == 0)
            {
                return;
            }
            _betula.SetLinks(HfpConStatus.CONNECTED, MapConStatus.MAPCONNECTED);
        }

        public void Disconnect()
        {
            _betula.SetLinks(HfpConStatus.DISCONNECTED, MapConStatus.MAPDISCONNECTED);
        }

        /// <summary>A connect ends within the call that starts it, so there is nothing left to cancel.</summary>
        public void CancelConnect()
        {
        }

        public void BondWithDevice(int deviceIndex)
        {
            var found = _betula.DeviceSearchHandler.FoundDevices;
            if (deviceIndex < 0 || deviceIndex >= found.Count)
            {
                _betula.RaisePairingComplete(PairingResultNotFound);
                return;
            }
            _betula.SetControlState(BetulaControlState.PAIRING);
            _pairedDevices.Add(found[deviceIndex].DeviceName);
            _betula.SetControlState(BetulaControlState.IDLE);
            _betula.RaisePairingComplete(0);
        }

        public void AcceptPairing()
        {
        }

        public void CancelBondDevice()
        {
        }

        public void ForgetAllPairedDevices()
        {
            _pairedDevices.Clear();
        }
    }

    public class BetulaCalls
    {
        private readonly Betula _betula;
        private BetulaCallState _state = BetulaCallState.NO_CALLS;
        private string _number = string.Empty;

        internal BetulaCalls(Betula betula)
        {
            _betula = betula;
        }

        public bool CallingEnabled { get; set; }

        public BetulaCallState GetBetulaCallState(out string number)
        {
            number = _number;
            return _state;
        }

        public void PlaceCall(ref string phoneNumber)
        {
            SetState(BetulaCallState.DIALING, phoneNumber);
        }

        /// <summary>Answers a call that rings in; no call ever rings in here.</summary>
        public void AnswerCall()
        {
            if (_state == BetulaCallState.INCOMING)
            {
                SetState(BetulaCallState.ACTIVE, _number);
            }
        }

        public void HangUp()
        {
            SetState(BetulaCallState.NO_CALLS, string.Empty);
        }

        public void RejectIncomingCall()
        {
            SetState(BetulaCallState.NO_CALLS, string.Empty);
        }

        private void SetState(BetulaCallState state, string number)
        {
            _state = state;
            _number = number;
            _betula.RaiseCallStatusChanged();
        }
    }

    public class BetulaMessage
    {
        public string Id { get; set; }
        public string PhoneNumber { get; set; }
        public string Body { get; set; }
        /// <summary>yyyyMMddTHHmmss</summary>
        public string Timestamp { get; set; }
    }

    public class BetulaMessages
    {
        private readonly Betula _betula;
        private readonly Dictionary<string, List<BetulaMessage>> _folders = new Dictionary<string, List<BetulaMessage>>(StringComparer.OrdinalIgnoreCase);
        private List<BetulaMessage> _downloaded = new List<BetulaMessage>();
        private int _nextId;

        internal BetulaMessages(Betula betula)
        {
            _betula = betula;
            CurrentFolder = "inbox";
        }

        public string CurrentFolder { get; private set; }

        /// <summary>The messages the phone holds in a folder (those sent go to "sent").</summary>
        public IList<BetulaMessage> GetFolder(string folderName)
        {
            List<BetulaMessage> folder;
            if (!_folders.TryGetValue(folderName, out folder))
            {
                folder = new List<BetulaMessage>();
                _folders.Add(folderName, folder);
            }
            return folder;
        }

        public bool SetFolder(string folderName)
        {
            if (!MapConnected)
            {
                return false;
            }
            CurrentFolder = folderName;
            _betula.RaiseFolderChanged();
            return true;
        }

        public bool SendTextMessage(string phoneNumber, string text)
        {
            if (!MapConnected)
            {
                return false;
            }
            GetFolder("sent").Add(new BetulaMessage
            {
                Id = (++_nextId).ToString(),
                PhoneNumber = phoneNumber,
                Body = text,
                Timestamp = DateTime.Now.ToString("yyyyMMddTHHmmss")
            });
            _betula.RaiseMessageUploadCompleted(true);
            return true;
        }

        /// <summary>Downloads the messages of the current folder.</summary>
        public bool StartDownloadMessages(bool firstDownloadAfterConnect)
        {
            if (!MapConnected)
            {
                return false;
            }
            _downloaded = new List<BetulaMessage>(GetFolder(CurrentFolder));
            _betula.RaiseMessageDownloadCompleted();
            return true;
        }

        public BetulaMessage[] GetAllDownloadedMessages()
        {
            return _downloaded.ToArray();
        }

        private bool MapConnected => _betula.ConnectionHandler.MapConnectionState == MapConStatus.MAPCONNECTED;
    }

    public class BetulaAudio
    {
        public string OutputDevice { get; private set; }

        public bool IsSendingTts { get; private set; }

        public int TtsBytesSent { get; private set; }

        public void SetOutputDevice(string deviceId)
        {
            OutputDevice = deviceId;
        }

        public void SendTtsBuffer(int buffer, int length)
        {
            IsSendingTts = true;
            TtsBytesSent += length;
        }

        public void StopSendingTts()
        {
            IsSendingTts = false;
        }
    }

    public class BetulaSearchableDevice
    {
        public string DeviceName { get; set; }
        public ProfileSupport SupportedProfile { get; set; }
        public bool IsValideDevice { get; set; }
    }

    public class BetulaDeviceSearch
    {
        private readonly Betula _betula;

        internal BetulaDeviceSearch(Betula betula)
        {
            _betula = betula;
        }

        /// <summary>No radio here, so a search finds nothing.</summary>
        public List<BetulaSearchableDevice> FoundDevices { get; } = new List<BetulaSearchableDevice>();

        public void StartDevicesSearch()
        {
            FoundDevices.Clear();
            _betula.SetControlState(BetulaControlState.SEARCHING);
            _betula.SetControlState(BetulaControlState.IDLE);
            _betula.RaiseDeviceSearchComplete();
        }

        public void StopDevicesSearch()
        {
            if (_betula.BetulaControlState == BetulaControlState.SEARCHING)
            {
                _betula.SetControlState(BetulaControlState.IDLE);
            }
        }

        public BetulaSearchableDevice GetSearchAbleDevice(short index)
        {
            return FoundDevices[index];
        }
    }
}
