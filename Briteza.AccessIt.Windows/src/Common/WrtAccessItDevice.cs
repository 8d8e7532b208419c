/*
 * Wraps one Bluetooth LE accessory found through Windows device enumeration and gives it an async
 * API for connecting, reading device information and sending events. Each public operation goes
 * through DoLockedOperation, which holds a single-slot semaphore so that public operations never
 * overlap; the private Locked methods assume that semaphore is already held. Connecting builds a
 * chain of handles in a fixed order (device, two GATT services, session, characteristic
 * subscription, status subscription), and DisconnectLocked tears them down again. Sends reconnect
 * lazily through MaybeConnectLockedAsync. Status and characteristic callbacks update IsConnected
 * and the cached LED state, then raise PropertyChanged through the dispatcher or
 * HostDeviceKeyboardLedChanged. Dispose disconnects under the lock and then cancels the shared
 * token, so later lock waits give up.
 */
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Storage.Streams;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Briteza.AccessIt.Windows.Common
{
    partial class WrtAccessItDevice : IAccessItDevice, System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        string _identifier;
        string _displayName;
        string _address;
        bool _isConnected;

        /// <summary>
        /// Both flags are refreshed from DeviceInfo properties by UpdateProps and read together by
        /// IsAvailable; each is false when its property is missing or null.
        /// </summary>
        bool _isPresent;
        bool _isConnectable;
        /// <summary>
        /// Absolute value of the reported signal strength, so -67 is stored as 67; it is 0 when the
        /// property is absent.
        /// </summary>
        int _rssi;

        readonly IAccessItLogger _logger;
        readonly IAccessItMainThreadDispatcher _dispatcher;
        readonly IBluetoothLeConnectionHelper _connectionHelper;

        /// <summary>
        /// Single-slot semaphore that serializes every public operation, Dispose and the decoding
        /// of incoming characteristic values.
        /// </summary>
        readonly SemaphoreSlim _deviceLock;
        /// <summary>
        /// Cancelled at the end of Dispose; any later wait on _deviceLock that uses its token
        /// throws OperationCanceledException and is abandoned instead of blocking.
        /// </summary>
        readonly CancellationTokenSource _disposeTcs;
        /// <summary>
        /// Guards IsConnected writes, because the connection and session status callbacks call
        /// SetIsConnected without holding _deviceLock.
        /// </summary>
        readonly object _isConnectedLock;

        /// <summary>
        /// Connection handles filled in step by step by ConnectLockedAsync and set back to null by
        /// DisconnectLocked; TryReconnectLockedAsync needs _bleDevice, _gattSession and
        /// _communicationCharacteristic all non-null.
        /// </summary>
        BluetoothLEDevice _bleDevice;
        GattDeviceService _communicationService;
        GattDeviceService _deviceInformationService;
        GattCharacteristic _communicationCharacteristic;
        GattSession _gattSession;

        /// <summary>
        /// Cached from the Device Information service during InitConnectionLockedAsync; a later
        /// empty or failed read leaves the earlier value in place.
        /// </summary>
        string _firmwareVersion;
        string _serialNumber;

        /// <summary>
        /// Last LED state decoded from the communication characteristic; it is passed as the
        /// argument of HostDeviceKeyboardLedChanged.
        /// </summary>
        KeyboardLed _keyboardLeds;

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // The task is not awaited, so the setter returns before subscribers run;
            // CallerMemberName supplies the property name, for example "DisplayName" when called
            // from that setter.
            _dispatcher.RunTaskAsync<int>(() =>
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                return Task.FromResult(0);
            });
        }
        #endregion

        #region Events
        public event EventHandler<KeyboardLed> HostDeviceKeyboardLedChanged;
        #endregion

        #region Public Properties

        public string Identifier
        {
            get
            {
                return _identifier;
            }
            private set
            {
                _identifier = value;
                NotifyPropertyChanged();
            }
        }

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            private set
            {
                _displayName = value;
                NotifyPropertyChanged();
            }
        }

        public string Address
        {
            get
            {
                return _address;
            }
            private set
            {
                _address = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            private set
            {
                // Raises PropertyChanged only on an actual change, so repeated status callbacks
                // that report the same state stay silent.
                if (_isConnected != value)
                {
                    _isConnected = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public DeviceInformation DeviceInfo { get; }
        #endregion

        /// <summary>
        /// Intended to be used _only_ if device came from OnDeviceUpdated within a WatcherWrapper -- that context
        /// guarantees pairing status won't flip-flop back and forth, sort of weird things could happen if using
        /// this not within this context
        /// </summary>
        public void Update(DeviceInformationUpdate update)
        {
            // DeviceInfo is refreshed first so that UpdateProps reads the new property values.
            DeviceInfo.Update(update);
            UpdateProps();
            // seem to just need to call this every once in awhile -- Win10 deviceInfo grabbed from an event has populated DeviceName
            //   but doesn't have properties specificEventArgs.Update(deviceInfo)
            DisplayName = DeviceInfo.Name;
            Identifier = DeviceInfo.Id;
        }

        public bool IsAvailable()
        {
            // only ready for connections if:
            //  - is available
            //  - is connectable
            if (!_isPresent || !_isConnectable)
            {
                // A device whose presence or connectable property was missing in the last update
                // counts as unavailable, because UpdateProps defaults both to false.
                return false;
            }
            return true;
        }

        void UpdateProps()
        {
            // seem to just need to call this every once in awhile -- Win10 deviceInfo grabbed from an event has populated DeviceName
            //   but doesn't have properties specificEventArgs.Update(deviceInfo)
            DisplayName = DeviceInfo.Name;
            Identifier = DeviceInfo.Id;

            // Treat device as available if it has one of these context/state-dependent Labels
            bool get;
            get = DeviceInfo.Properties.TryGetValue(WrtAccessItProperties.IsPresentProperty, out object o);
            // A missing key and a null value both yield false; a present value is unboxed as bool.
            _isPresent = get && o != null ? (bool)o : false;
            get = DeviceInfo.Properties.TryGetValue(WrtAccessItProperties.IsConnectableProperty, out o);
            _isConnectable = get && o != null ? (bool)o : false;

            get = DeviceInfo.Properties.TryGetValue(WrtAccessItProperties.DeviceAddressProperty, out o);
            // When the address property is missing, o is left null, so Address becomes null.
            Address = (string)o;

            get = DeviceInfo.Properties.TryGetValue(WrtAccessItProperties.SignalStrengthProperty, out o);
            _rssi = get && o != null ? Math.Abs((int)o) : 0;
        }

        /// <summary>
        /// The chained constructor runs UpdateProps first, and then the existing device is stored
        /// so CreateDeviceLockedAsync reuses it instead of looking it up by id.
        /// </summary>
        public WrtAccessItDevice(BluetoothLEDevice bleDevice, IAccessItLogger logger, IAccessItMainThreadDispatcher dispatcher, IBluetoothLeConnectionHelper connectionHelper)
            : this(bleDevice.DeviceInformation, logger, dispatcher, connectionHelper)
        {
            _bleDevice = bleDevice;
        }

        /// <summary>
        /// With only DeviceInformation, _bleDevice stays null until the first connect creates it
        /// from DeviceInfo.Id.
        /// </summary>
        public WrtAccessItDevice(DeviceInformation di, IAccessItLogger logger, IAccessItMainThreadDispatcher dispatcher, IBluetoothLeConnectionHelper connectionHelper)
        {
            _logger = logger;
            _dispatcher = dispatcher;
            _connectionHelper = connectionHelper;

            // seem to have alot issues with awaits below, for now, ensure thread safety

            _deviceLock = new SemaphoreSlim(1, 1);
            _disposeTcs = new CancellationTokenSource();
            _isConnectedLock = new object();

            DeviceInfo = di;
            UpdateProps();
        }

        ~WrtAccessItDevice()
        {
            // The finalizer path does nothing, because Dispose(false) skips the whole cleanup
            // block.
            Dispose(false);
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            // finalizer calling, nothing to clean up
            if (disposing)
            {
                // let our internal async operations finish up
                // after disposed, there could be async operations in process (like InitKeyboardLedLockedAsync), but
                // don't wait for them to complete since we are eagerly cancelling the cancellationtoken
                bool release = true;
                try
                {
                    // During the first Dispose the token is not yet cancelled, so this blocks
                    // until any running locked operation releases the semaphore; on a second
                    // Dispose the token is already cancelled, so Wait throws and the method
                    // returns without disconnecting again.
                    _deviceLock.Wait(_disposeTcs.Token);
                    DisconnectLocked();
                }
                catch (OperationCanceledException)
                {
                    // The semaphore was never acquired on this path, so it must not be released.
                    release = false;
                    return;
                }
                finally
                {
                    if (release)
                    {
                        _deviceLock.Release();
                    }

                    // Cancelling last makes every later DoLockedOperation and value-changed
                    // callback give up at its lock wait.
                    _disposeTcs.Cancel();
                }
            }
        }
        #endregion


        #region Public Methods
        public Task<string> GetSerialNumberAsync()
        {
            // Each public method runs its Locked counterpart under the semaphore; if disposal
            // cancels the wait, the caller gets null or false instead of an exception.
            return DoLockedOperation(async () => await GetSerialNumberLockedAsync());
        }

        public Task<string> GetFirmwareVersionAsync()
        {
            return DoLockedOperation(async () => await GetFirmwareVersionLockedAsync());
        }

        public Task<bool> ConnectAsync()
        {
            return DoLockedOperation(async () => await ConnectLockedAsync());
        }

        public Task<bool> DisconnectAsync()
        {
            return DoLockedOperation(async () => await DisconnectLockedAsync());
        }

        public Task<bool> SendEventAsync(AccessItEvent aevent, bool waitForResponse)
        {
            return DoLockedOperation(async () => await SendEventLockedAsync(aevent, waitForResponse));
        }
        #endregion

        #region Private Methods
        async Task<string> GetSerialNumberLockedAsync()
        {
            // Returns the value cached at connect time, connecting first if needed; it is null if
            // the device never supplied a serial number.
            var tag = $"GetSerialNumberLockedAsync -";
            if (!await MaybeConnectLockedAsync())
            {
                _logger.Error($"{tag} couldn't connect, returning null");
                return null;
            }
            return _serialNumber;
        }

        async Task<string> GetFirmwareVersionLockedAsync()
        {
            var tag = $"GetFirmwareVersionLockedAsync -";
            if (!await MaybeConnectLockedAsync())
            {
                _logger.Error($"{tag} couldn't connect, returning null");
                return null;
            }
            return _firmwareVersion;
        }

        /// <summary>
        /// The steps run in dependency order: each one uses fields set by the one before, such as
        /// the session from the opened communication service and the characteristic from that
        /// service. Steps that find a field already set (device, services) reuse it. Several steps
        /// throw AccessItConnectionFailureException instead of returning false, and those
        /// exceptions pass through to the caller. Only the LED step is optional: if it fails, the
        /// connection is still reported as successful.
        /// </summary>
        async Task<bool> ConnectLockedAsync()
        {
            var tag = $"ConnectLockedAsync -";

            if (!await CreateDeviceLockedAsync())
            {
                _logger.Error($"{tag} failed to create device");
                return false;
            }

            if (!await InitServicesLockedAsync())
            {
                _logger.Error($"{tag} failed to init services");
                return false;
            }

            if (!await OpenServicesLockedAsync())
            {
                _logger.Error($"{tag} failed to open services");
                return false;
            }

            if (!await InitCommunicationCharacteristicLockedAsync())
            {
                _logger.Error($"{tag} failed to init characteristics");
                return false;
            }

            if (!await InitConnectionLockedAsync())
            {
                _logger.Error($"{tag} failed to init connection");
                return false;
            }

            bool ledInitialized;
            try
            {
                // InitKeyboardLedLockedAsync sends through SendEventLockedAsync, which throws on
                // write failure; only the send-failure exception is turned into a logged warning
                // here, and other exceptions still abort the connect.
                ledInitialized = await InitKeyboardLedLockedAsync();
            }
            catch (AccessItEventFailedToSendException)
            {
                ledInitialized = false;
            }
            if (!ledInitialized)
            {
                _logger.Error($"{tag} failed to get initial keyboardLed state -- continuing with potentially incorrect initial state");
            }

            _logger.Info($"{tag} connected successfully");
            return true;
        }

        Task<bool> DisconnectLockedAsync()
        {
            DisconnectLocked();
            return Task.FromResult(true);
        }

        // assumes lock is held; drops every handle ConnectLockedAsync set up, in reverse order
        void DisconnectLocked()
        {
            if (_communicationCharacteristic != null)
            {
                _communicationCharacteristic.ValueChanged -= OnCommunicationCharacteristicValueChanged;
                _communicationCharacteristic = null;
            }

            if (_gattSession != null)
            {
                _gattSession.SessionStatusChanged -= OnGattSessionStatusChanged;
                _gattSession.Dispose();
                _gattSession = null;
            }

            // disposing the services ends MaintainConnection
            _communicationService?.Dispose();
            _communicationService = null;
            _deviceInformationService?.Dispose();
            _deviceInformationService = null;

            if (_bleDevice != null)
            {
                _bleDevice.ConnectionStatusChanged -= OnDeviceConnectionStatusChanged;
                _bleDevice.Dispose();
                _bleDevice = null;
            }

            SetIsConnected(false);
        }

        // assumes lock is held; with the handles of an earlier connection still open, the session
        // (MaintainConnection) brings the link back by itself, so only the current status is read
        Task<bool> TryReconnectLockedAsync()
        {
            // If any handle is missing there is no earlier connection to revive, and
            // MaybeConnectLockedAsync falls through to a full disconnect and connect.
            if (_bleDevice == null || _gattSession == null || _communicationCharacteristic == null)
            {
                return Task.FromResult(false);
            }

            // Both conditions must hold; for example, a device reporting Connected with a session
            // that is not Active counts as disconnected.
            SetIsConnected(_bleDevice.ConnectionStatus == BluetoothConnectionStatus.Connected
                && _gattSession.SessionStatus == GattSessionStatus.Active);
            return Task.FromResult(IsConnected);
        }

        async Task<bool> CreateDeviceLockedAsync()
        {
            var tag = $"CreateDeviceLockedAsync -";

            if (_bleDevice == null)
            {
                _logger.Info($"{tag} creating ble device from id");
                // Lookup and access request run on the dispatcher's thread. An exception from
                // FromIdAsync, a null result or a denied access request all leave the result null.
                _bleDevice = await _dispatcher.RunTaskAsync(async () =>
                {
                    BluetoothLEDevice device;
                    try
                    {
                        device = await BluetoothLEDevice.FromIdAsync(DeviceInfo.Id);
                    }
                    catch (Exception)
                    {
                        device = null;
                    }

                    if (device != null)
                    {
                        var accessStatus = await device.RequestAccessAsync();
                        if (accessStatus != DeviceAccessStatus.Allowed)
                        {
                            _logger.Error($"{tag} access to device has not been allowed");
                            device.Dispose();
                            device = null;
                        }
                    }

                    return device;
                });
            }

            // Failure here throws CouldNotGetDevice instead of returning false, so
            // ConnectLockedAsync's false path is not reached for this step.
            if (_bleDevice == null)
            {
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotGetDevice);
            }

            return true;
        }

        /// <summary>
        /// Service discovery runs in a background task that checks the dispose token after each
        /// await. A second Task.Run waits for it for at most ConnectionTimoutDelayInMilliseconds
        /// (10000 ms). Either service already held from an earlier attempt is kept and not fetched
        /// again.
        /// </summary>
        async Task<bool> InitServicesLockedAsync()
        {
            var tag = $"InitServicesLockedAsync -";
            if (_bleDevice == null)
            {
                _logger.Error($"{tag} no device");
                return false;
            }

            var getServicesTask = Task.Run(async () =>
            {
                if (_deviceInformationService == null)
                {
                    _logger.Info($"{tag} getting _deviceInformationService");
                    _deviceInformationService = await GetGattServiceAsync(GattServiceUuids.DeviceInformation);

                    // Disposal during a slow lookup stops the task here; the resulting
                    // TaskCanceledException comes out of Wait wrapped in an AggregateException, is
                    // unwrapped below, and ends as CouldNotGetDevice.
                    if (_disposeTcs.IsCancellationRequested)
                    {
                        throw new TaskCanceledException();
                    }
                }

                if (_communicationService == null)
                {
                    _logger.Info($"{tag} getting _communicationService");
                    _communicationService = await GetGattServiceAsync(AccessItBleConstants.AccessItCommunicationService);

                    if (_disposeTcs.IsCancellationRequested)
                    {
                        throw new TaskCanceledException();
                    }
                }

                // Reached only if both lookups returned without throwing, so this covers a service
                // that is still null for any other reason.
                if (_deviceInformationService == null || _communicationService == null)
                {
                    throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotFindService);
                }
            }, _disposeTcs.Token);

            try
            {
                await Task.Run(() =>
                {
                    try
                    {
                        // Timeout or cancellation both become CouldNotGetDevice. An
                        // AggregateException is unwrapped so an inner failure such as
                        // CouldNotFindService reaches the caller with its own reason.
                        if (!getServicesTask.Wait(ConnectionTimoutDelayInMilliseconds, _disposeTcs.Token))
                        {
                            throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotGetDevice);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotGetDevice);
                    }
                    catch (AggregateException ae)
                    {
                        throw ae.InnerException;
                    }
                });
            }
            catch (AccessItConnectionFailureException)
            {
                // Rethrown unchanged so the specific reason (CouldNotFindService or
                // CouldNotGetDevice) reaches ConnectLockedAsync's caller.
                throw;
            }
            catch (TaskCanceledException)
            {
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotGetDevice);
            }

            return true;
        }

        /// <summary>
        /// Uses the first matching service. A non-success status and an empty list both throw
        /// CouldNotFindService rather than returning null, and BleCacheMode makes the query go to
        /// the device instead of the system cache.
        /// </summary>
        async Task<GattDeviceService> GetGattServiceAsync(Guid uuid)
        {
            var getResult = await _bleDevice.GetGattServicesForUuidAsync(uuid, BleCacheMode);
            if (getResult.Status != GattCommunicationStatus.Success)
            {
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotFindService);
            }
            if (getResult.Services.Count <= 0)
            {
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotFindService);
            }
            return getResult.Services[0];
        }

        async Task<bool> OpenServicesLockedAsync()
        {
            var tag = $"OpenServicesLockedAsync -";
            if (_deviceInformationService == null || _communicationService == null)
            {
                return false;
            }

            // Required to play nice with security on the new service change APIs in windows
            var openResult = await _deviceInformationService.OpenAsync(GattSharingMode.SharedReadOnly);
            // AlreadyOpened is accepted so that opening services kept from an earlier attempt does
            // not fail the connect.
            if (openResult != GattOpenStatus.Success && openResult != GattOpenStatus.AlreadyOpened)
            {
                _logger.Error($"{tag} failed to open device information service");
                return false;
            }

            openResult = await _communicationService.OpenAsync(GattSharingMode.SharedReadAndWrite);
            if (openResult != GattOpenStatus.Success && openResult != GattOpenStatus.AlreadyOpened)
            {
                _logger.Error($"{tag} failed to open communication service");
                return false;
            }

            // The session comes from the communication service, so its lifetime is tied to that
            // service, which DisconnectLocked disposes.
            _gattSession = _communicationService.Session;
            if (_gattSession == null)
            {
                _logger.Error($"{tag} failed to get gattSession");
                return false;
            }

            // without MaintainConnection set, OnDeviceStatusChanged and GattSession.SessionStatusChanged are slow to call (about 30 seconds)
            // with it, the events fly in instantly we would like

            // note this maintains connection for as long as _communicationService is valid (we call dispose when we no longer want it)
            _gattSession.MaintainConnection = true;
            _gattSession.SessionStatusChanged += OnGattSessionStatusChanged;

            return true;
        }

        /// <summary>
        /// Picks the first matching characteristic and enables server-pushed updates before
        /// subscribing to ValueChanged, so no value arrives before the handler is attached.
        /// </summary>
        async Task<bool> InitCommunicationCharacteristicLockedAsync()
        {
            var tag = $"InitCommunicationCharacteristicLockedAsync -";

            if (_communicationService == null)
            {
                return false;
            }

            var result = await _communicationService.GetCharacteristicsForUuidAsync(AccessItBleConstants.AccessItCommunicationCharacteristic, BleCacheMode);
            if (result.Status != GattCommunicationStatus.Success)
            {
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CoundNotFindCharacteristic);
            }
            if (result.Characteristics.Count <= 0 || result.Characteristics[0] == null)
            {
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CoundNotFindCharacteristic);
            }
            _communicationCharacteristic = result.Characteristics[0];

            // configure indicate/notify
            bool success = _communicationCharacteristic.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Indicate)
                && await WriteCharacteristicClientConfigAsync(GattCharacteristicProperties.Indicate,
                    GattClientCharacteristicConfigurationDescriptorValue.Indicate)
                || await WriteCharacteristicClientConfigAsync(GattCharacteristicProperties.Notify,
                    GattClientCharacteristicConfigurationDescriptorValue.Notify);

            if (!success)
            {
                _logger.Error($"{tag} failed to write characteristic configuration for indicate and notify");
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotConfigureCharacteristic);
            }

            _communicationCharacteristic.ValueChanged += OnCommunicationCharacteristicValueChanged;

            return true;
        }

        async Task<bool> InitConnectionLockedAsync()
        {
            if (_bleDevice == null)
            {
                return false;
            }

            // The initial state is set before subscribing, and later changes come through
            // OnDeviceConnectionStatusChanged.
            SetIsConnected(_bleDevice.ConnectionStatus == BluetoothConnectionStatus.Connected);
            _bleDevice.ConnectionStatusChanged += OnDeviceConnectionStatusChanged;

            if (_deviceInformationService == null)
            {
                return false;
            }

            // Reading the serial number or firmware string can fail without failing the connect;
            // in that case the cached field keeps its earlier value, or stays null.
            var serialNumber = await TryReadCharacteristicAsString(_deviceInformationService, GattCharacteristicUuids.SerialNumberString);
            if (!string.IsNullOrEmpty(serialNumber))
            {
                _serialNumber = serialNumber;
            }

            var firmwareVersion = await TryReadCharacteristicAsString(_deviceInformationService, GattCharacteristicUuids.FirmwareRevisionString);
            if (!string.IsNullOrEmpty(firmwareVersion))
            {
                _firmwareVersion = firmwareVersion;
            }

            return true;
        }

        /// <summary>
        /// The same event is sent twice with write-with-response, and replies are decoded by
        /// OnCommunicationCharacteristicValueChanged into _keyboardLeds. This returns false only if
        /// a send returns false; a failed send throws instead.
        /// </summary>
        async Task<bool> InitKeyboardLedLockedAsync()
        {
            // get initial state
            var ledevent = KeyboardEvent.Stroke + KeyboardEvent.ScrollLock;
            if (!await SendEventLockedAsync(ledevent, true))
            {
                return false;
            }
            // we need to send twice, since first like fills _keyboardLeds, then SendEventLockedAsync send a second time considers this to be a change
            if (!await SendEventLockedAsync(ledevent, true))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Order: Bluetooth availability, then an implicit connect, then encoding and writing each
        /// message in sequence. The unavailability exception is thrown before the try block, so it
        /// is not wrapped in AccessItEventFailedToSendException.
        /// </summary>
        async Task<bool> SendEventLockedAsync(AccessItEvent aevent, bool waitForResponse)
        {
            var tag = $"SendEventLockedAsync -";

            // first, test that BT is available, and try to connect if it's disconnected
            if (!await _connectionHelper.IsBleAvailableAsync())
            {
                throw new AccessItBluetoothLeUnavailbleException();
            }

            if (!await MaybeConnectLockedAsync())
            {
                throw new AccessItEventFailedToSendException(aevent, EventFailedReason.Unreachable);
            }

            if (_communicationCharacteristic == null)
            {
                throw new AccessItEventFailedToSendException(aevent, EventFailedReason.Unreachable);
            }

            // create messages
            var messages = AccessItMessage.CreateFromEvent(aevent);
            if (messages == null)
            {
                _logger.Info($"{tag} event did not produce any messages");
                // An event that yields no messages counts as sent, and nothing is written.
                return true;
            }

            try
            {
                // send all of them
                foreach (var amessage in messages)
                {
                    // try a few times
                    for (int i = 0;  ; ++i)
                    {
                        // Encoding is repeated on every attempt, and a null result ends the whole
                        // send with ProtocolError.
                        var buffer = WrtAccessItProtocol.Encode(amessage.Data);
                        if (buffer == null)
                        {
                            _logger.Error($"{tag} failed to encode accessit message");
                            throw new AccessItEventFailedToSendException(aevent, EventFailedReason.ProtocolError);
                        }

                        // even though we aren't awaiting (i.e. some form of acknowledgement or response), sending without response
                        // doesn't seem to be reliable (ie the hardware doesn't get events sometimes...) -- testing... don't use ble for now
                        GattWriteOption option = waitForResponse ? GattWriteOption.WriteWithResponse : GattWriteOption.WriteWithoutResponse;
                        var status = await _communicationCharacteristic.WriteValueAsync(buffer, option);
                        if (status == GattCommunicationStatus.Success)
                        {
                            break; // break out of the try write N-times loop
                        }
                        else if (status == GattCommunicationStatus.Unreachable)
                        {
                            throw new AccessItEventFailedToSendException(aevent, EventFailedReason.Unreachable);
                        }
                        else
                        {
                            _logger.Error($"{tag} failed to write value {i + 1} times");
                            if (i >= 4)
                            {
                                // At this point the status is neither Success nor Unreachable, so
                                // StatusToReason maps it to AccessDenied, ProtocolError or
                                // Unknown.
                                throw new AccessItEventFailedToSendException(aevent, StatusToReason(status));
                            }
                        }
                    }
                }

                if (!waitForResponse)
                {
                    // The pause happens once after all messages, not after each one, and only for
                    // write-without-response.
                    await Task.Delay(WriteWithoutResponseDelayTimeInMilliseconds);
                }
            }
            catch (AccessItEventFailedToSendException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error($"{tag} exception while sending: {e.Message}");
                // Any other failure, such as an exception from WriteValueAsync or from encoding,
                // is reported as Unknown, with its message logged.
                throw new AccessItEventFailedToSendException(aevent, EventFailedReason.Unknown);
            }

            return true;
        }

        /// <summary>
        /// Three stages, from cheapest to most costly: trust the cached IsConnected, re-read status
        /// on the handles still held, and only then tear everything down and run a full
        /// ConnectLockedAsync. Exceptions from ConnectLockedAsync pass through to the caller.
        /// </summary>
        async Task<bool> MaybeConnectLockedAsync()
        {
            var tag = $"MaybeConnectLockedAsync -";

            if (IsConnected)
            {
                return true;
            }

            _logger.Info($"{tag} attempting auto-connection");
            if (await TryReconnectLockedAsync())
            {
                return true;
            }

            _logger.Info($"{tag} reconnect unsuccessfull, attempting new connect");
            var success = await DisconnectLockedAsync() && await ConnectLockedAsync();
            if (!success)
            {
                _logger.Error($"{tag} failed to connect");
                return false;
            }

            return true;
        }
        #endregion

        #region BluetoothLEDevice Event Handlers

        void OnCommunicationCharacteristicValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            bool valueChanged = false;

            // grab the lock
            bool release = true;
            try
            {
                // Blocks the callback thread until any running locked operation finishes, so
                // decoding never runs at the same time as a connect or send. After disposal the
                // wait throws and the value is dropped.
                _deviceLock.Wait(_disposeTcs.Token);
                valueChanged = DecodeCommunicationCharacteristicValueLocked(args.CharacteristicValue);
            }
            catch (OperationCanceledException)
            {
                release = false;
            }
            finally
            {
                if (release)
                {
                    _deviceLock.Release();
                }
            }

            // if the led changed, raise event
            if (valueChanged)
            {
                // Raised outside the lock, so a handler may call back into the public methods
                // without blocking on the semaphore this callback held.
                HostDeviceKeyboardLedChanged?.Invoke(this, _keyboardLeds);
            }
        }

        void OnDeviceConnectionStatusChanged(BluetoothLEDevice sender, object args)
        {
            OnConnectionOrSessionStatusChanged(nameof(OnDeviceConnectionStatusChanged));
        }

        void OnGattSessionStatusChanged(GattSession sender, GattSessionStatusChangedEventArgs args)
        {
            OnConnectionOrSessionStatusChanged(nameof(OnGattSessionStatusChanged));
        }

        /// <summary>
        /// Runs without _deviceLock and can fire while DisconnectLocked is clearing fields; the
        /// null check skips such late callbacks, and SetIsConnected serializes the write itself.
        /// </summary>
        void OnConnectionOrSessionStatusChanged(string tag)
        {
            if (_bleDevice == null || _gattSession == null)
            {
                _logger.Error($"{tag} but _bleDevice(isNull={_bleDevice == null}) or _gattSession(isNull={_gattSession == null}) is null");
                return;
            }

            SetIsConnected(_bleDevice.ConnectionStatus == BluetoothConnectionStatus.Connected
                && _gattSession.SessionStatus == GattSessionStatus.Active);
        }
        #endregion

        #region Bluetooth low-level operations
        // assumes lock is held
        bool DecodeCommunicationCharacteristicValueLocked(IBuffer data)
        {
            // Starts from the current state, so a message that is not an out report leaves the
            // LEDs unchanged and reports no change.
            var ledNew = _keyboardLeds;
            var ledValueChanged = false;

            // decode as out data report
            var bytes = WrtAccessItProtocol.Decode(data);
            if (bytes != null)
            {
                // Only an out-report message whose second byte is at least 1 carries an LED value,
                // taken from the third byte; for example, bytes {MsgId_Kb_OutReport, 1, 2} set the
                // state to (KeyboardLed)2, and the result is true only if the previous state was
                // different.
                if (bytes[0] == AccessItMessage.MsgId_Kb_OutReport &&
                    bytes[1] >= 1)
                {
                    ledNew = (KeyboardLed)bytes[2];
                }
                ledValueChanged = ledNew != _keyboardLeds;

                _keyboardLeds = ledNew;
            }
            else
            {
                // A buffer that cannot be decoded leaves _keyboardLeds untouched and returns
                // false, so no event is raised.
                _logger.Error($"{nameof(OnCommunicationCharacteristicValueChanged)} - failed to decode message");
            }

            return ledValueChanged;
        }
        void SetIsConnected(bool value)
        {
            lock (_isConnectedLock)
            {
                IsConnected = value;
            }
        }
        #endregion

        async Task<T> DoLockedOperation<T>(Func<Task<T>> op)
        {
            // Stays default(T) when the lock wait is cancelled, which makes the public methods
            // return null or false after disposal.
            T returnValue = default(T);
            var release = true;
            try
            {
                await _deviceLock.WaitAsync(_disposeTcs.Token);
                returnValue = await op();
            }
            catch (OperationCanceledException)
            {
                // The semaphore was not acquired when the wait itself was cancelled, so the
                // finally block must skip Release.
                release = false;
                return returnValue;
            }
            finally
            {
                if (release)
                {
                    _deviceLock.Release();
                }
            }

            return returnValue;
        }

        #region GattCharacteristic helpers

        // assumes lock is held
        async Task<bool> WriteCharacteristicClientConfigAsync(GattCharacteristicProperties prop, GattClientCharacteristicConfigurationDescriptorValue value)
        {
            // Writes the descriptor only when the characteristic advertises prop; an unsupported
            // property returns true, and only a failed write returns false.
            var property = _communicationCharacteristic.CharacteristicProperties;
            if (property.HasFlag(prop))
            {
                var status = await _communicationCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(value);
                if (status != GattCommunicationStatus.Success)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Every failure (lookup status, no characteristic, no Read flag, failed read) returns null
        /// instead of throwing, so callers can treat a missing string as optional. On success the
        /// whole returned buffer is decoded as UTF-8.
        /// </summary>
        static async Task<string> TryReadCharacteristicAsString(GattDeviceService service, Guid characteristicUuid)
        {
            var getResult = await service.GetCharacteristicsForUuidAsync(characteristicUuid, BleCacheMode);

            if (getResult.Status != GattCommunicationStatus.Success)
            {
                return null;
            }

            if (getResult.Characteristics.Count <= 0 || getResult.Characteristics[0] == null)
            {
                return null;
            }
            var characteristic = getResult.Characteristics[0];
            if (!characteristic.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Read))
            {
                return null;
            }

            var readResult = await characteristic.ReadValueAsync();
            if (readResult.Status != GattCommunicationStatus.Success)
            {
                return null;
            }

            var reader = DataReader.FromBuffer(readResult.Value);
            reader.ByteOrder = ByteOrder.LittleEndian;
            reader.UnicodeEncoding = UnicodeEncoding.Utf8;
            return reader.ReadString(readResult.Value.Length);
        }
        #endregion

        /// <summary>
        /// Uncached makes every service, characteristic and read query go to the device instead of
        /// relying on values Windows cached earlier.
        /// </summary>
        static BluetoothCacheMode BleCacheMode { get; } = BluetoothCacheMode.Uncached;
        /// <summary>
        /// Upper bound for the background service lookup in InitServicesLockedAsync; when it runs
        /// out, the connect fails with CouldNotGetDevice.
        /// </summary>
        static int ConnectionTimoutDelayInMilliseconds { get; } = 10000;
        /// <summary>
        /// Pause after a batch of write-without-response messages, applied once per
        /// SendEventLockedAsync call.
        /// </summary>
        static int WriteWithoutResponseDelayTimeInMilliseconds = 20;

        /// <summary>
        /// Maps a non-success GATT status to the reason carried by the send-failure exception; any
        /// status without its own mapping becomes Unknown.
        /// </summary>
        static EventFailedReason StatusToReason(GattCommunicationStatus status)
        {
            if (status == GattCommunicationStatus.Success)
            {
                // Success has no failure reason, so passing it is rejected with an exception
                // instead of being mapped.
                throw new Exception(
                    $"This a developer exception -- you should not be translating status of success to an EventFailedReason");
            }
            if (status == GattCommunicationStatus.AccessDenied)
            {
                return EventFailedReason.AccessDenied;
            }
            if (status == GattCommunicationStatus.ProtocolError)
            {
                return EventFailedReason.ProtocolError;
            }
            if (status == GattCommunicationStatus.Unreachable)
            {
                return EventFailedReason.Unreachable;
            }
            return EventFailedReason.Unknown;
        }
    }
}
