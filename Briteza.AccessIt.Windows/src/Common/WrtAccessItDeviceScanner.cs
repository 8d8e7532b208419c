/*
 * Watches Bluetooth endpoints and sorts each id into one of three lists. Entries whose lower-cased
 * name lacks AccessItIdentifier stay as raw DeviceInformation in the unknown list. Named entries
 * that are not available become candidate devices, and available ones become known devices; only
 * the known list is published through Devices. Start and Stop attach and detach the watcher
 * handlers under _watcherLock. Each Added, Updated or Removed event takes _devicesLock, with a
 * wait cancelled by the watcher token, before touching any list. When enumeration completes the
 * watcher is stopped, and its Stopped event starts it again, so scanning repeats until Stop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Windows.Devices.Enumeration;

namespace Briteza.AccessIt.Windows.Common
{
    public partial class WrtAccessItDeviceScanner : IAccessItDeviceScanner, IDisposable
    {
        private readonly IAccessItLogger _logger;
        private readonly IAccessItMainThreadDispatcher _dispatcher;
        private readonly IBluetoothLeConnectionHelper _connectionHelper;

        /// <summary>
        /// Guards the three device lists. Wait is given _watcherToken, so a handler blocked here
        /// gives up once Stop cancels the token.
        /// </summary>
        private readonly SemaphoreSlim _devicesLock;

        /// <summary>
        /// Serializes Start and Stop; a non-null _watcherTcs marks a running scan.
        /// </summary>
        private readonly object _watcherLock;
        private CancellationTokenSource _watcherTcs;
        private CancellationToken _watcherToken;
        /// <summary>
        /// Created once in the constructor and reused for every Start and Stop cycle.
        /// </summary>
        private DeviceWatcher _watcher;

        /// <summary>
        /// Kept as raw DeviceInformation so that a later update which adds the identifier to the
        /// name can promote the entry.
        /// </summary>
        private readonly List<DeviceInformation> _unknownDevices;
        private readonly List<IAccessItDevice> _candidateDevices;
        /// <summary>
        /// Wrapped read-only by Devices, so consumers see adds and removes through collection
        /// change events but cannot edit the list.
        /// </summary>
        private readonly ObservableCollection<IAccessItDevice> _knownDevices;

        public ReadOnlyObservableCollection<IAccessItDevice> Devices { get; }

        public WrtAccessItDeviceScanner(IAccessItLogger logger, IAccessItMainThreadDispatcher dispatcher, IBluetoothLeConnectionHelper connectionHelper)
        {
            _logger = logger;
            _dispatcher = dispatcher;
            _connectionHelper = connectionHelper;

            _devicesLock = new SemaphoreSlim(1, 1);

            _watcherLock = new object();

            _unknownDevices = new List<DeviceInformation>();
            _candidateDevices = new List<IAccessItDevice>();
            _knownDevices = new ObservableCollection<IAccessItDevice>();
            Devices = new ReadOnlyObservableCollection<IAccessItDevice>(_knownDevices);

            // The watcher is only created here; nothing is reported until Start is called.
            CreateWatcher();
        }

        /// <summary>
        /// Runs Stop through Dispose(false) if the scanner was never disposed.
        /// </summary>
        ~WrtAccessItDeviceScanner()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does nothing while a scan is running. Otherwise it clears all three lists so results
        /// from an earlier scan are dropped and creates a fresh token source. It attaches the
        /// handlers before starting the watcher so that its first events are received.
        /// </summary>
        public void Start()
        {
            lock (_watcherLock)
            {
                if ( _watcherTcs is null )
                {
                    _unknownDevices.Clear();
                    _candidateDevices.Clear();
                    _knownDevices.Clear();

                    _watcherTcs = new CancellationTokenSource();
                    _watcherToken = _watcherTcs.Token;

                    _watcher.Added += OnDeviceWatcherDeviceAdded;
                    _watcher.Updated += OnDeviceWatcherDeviceUpdated;
                    _watcher.Removed += OnDeviceWatcherDeviceRemoved;
                    _watcher.EnumerationCompleted += OnDeviceWatcherEnumerationCompleted;
                    _watcher.Stopped += OnDeviceWatcherEnumerationStopped;

                    _watcher.Start();
                }
            }
        }

        public void Stop()
        {
            lock (_watcherLock)
            {
                // Undoes Start: the handlers go first, so the Stopped handler cannot start the
                // watcher again, then the token is cancelled so waiting handlers leave.
                if (_watcherTcs != null)
                {
                    _watcher.Added -= OnDeviceWatcherDeviceAdded;
                    _watcher.Updated -= OnDeviceWatcherDeviceUpdated;
                    _watcher.Removed -= OnDeviceWatcherDeviceRemoved;
                    _watcher.EnumerationCompleted -= OnDeviceWatcherEnumerationCompleted;
                    _watcher.Stopped -= OnDeviceWatcherEnumerationStopped;

                    _watcher.Stop();

                    // Setting the source to null is what lets a later Start run again with a new
                    // source and token.
                    _watcherTcs.Cancel();
                    _watcherTcs.Dispose();
                    _watcherTcs = null;
                }
            }
        }

        /// <summary>
        /// The disposing flag is not read, so the finalizer and Dispose both just call Stop.
        /// </summary>
        private void Dispose(bool disposing)
        {
            Stop();
        }

        /// <summary>
        /// Each result carries presence, connection, connectability, address, last-seen time and
        /// signal strength, and only association endpoints matching the filter are reported.
        /// </summary>
        private void CreateWatcher()
        {
            string[] requestedProperties = {
                WrtAccessItProperties.IsPresentProperty,
                WrtAccessItProperties.IsConnectedProperty,
                WrtAccessItProperties.IsConnectableProperty,
                WrtAccessItProperties.DeviceAddressProperty,
                WrtAccessItProperties.LastSeenTimeProperty,
                WrtAccessItProperties.SignalStrengthProperty
            };

            _watcher = DeviceInformation.CreateWatcher(
                WrtAccessItProperties.AllBluetoothLeDevicesFilter,
                requestedProperties,
                DeviceInformationKind.AssociationEndpoint
                );
        }

        /// <summary>
        /// Each handler compares the sender with the current _watcher and ignores events raised by
        /// any other watcher.
        /// </summary>
        private void OnDeviceWatcherDeviceAdded(DeviceWatcher sender, DeviceInformation di)
        {
            if (_watcher == sender) TryAddDevice(di);
        }

        private void OnDeviceWatcherDeviceUpdated(DeviceWatcher sender, DeviceInformationUpdate diu)
        {
            if (_watcher == sender) TryUpdateDevice(diu);
        }

        private void OnDeviceWatcherDeviceRemoved(DeviceWatcher sender, DeviceInformationUpdate diu)
        {
            if (_watcher == sender) TryRemoveDevice(diu);
        }

        /// <summary>
        /// Stopping here raises Stopped, whose handler starts the watcher again, so enumeration
        /// repeats while the handlers stay attached.
        /// </summary>
        private void OnDeviceWatcherEnumerationCompleted(DeviceWatcher sender, object args)
        {
            if (_watcher == sender) _watcher.Stop();
        }

        private void OnDeviceWatcherEnumerationStopped(DeviceWatcher sender, object args)
        {
            if (_watcher == sender) _watcher.Start();
        }

        /// <summary>
        /// isLockAcquired is cleared only when the wait is cancelled, so Release runs after a
        /// successful Wait even if TryAddDeviceLocked throws, and never after a cancelled one.
        /// </summary>
        private bool TryAddDevice(DeviceInformation di)
        {
            var isSuccess = false;
            var isLockAcquired = true;

            try
            {
                // Note: WatcherToken could have been cancelled right before this wait:
                // we'll throw an exception that will exit the desired code path
                _devicesLock.Wait(_watcherToken);
                isSuccess = TryAddDeviceLocked(di);
            }
            catch (OperationCanceledException)
            {
                isLockAcquired = false;
            }
            finally
            {
                if (isLockAcquired)
                    _devicesLock.Release();
            }

            return isSuccess;
        }

        /// <summary>
        /// Same lock pattern as TryAddDevice: a cancelled wait returns false without releasing.
        /// </summary>
        private bool TryUpdateDevice(DeviceInformationUpdate diu)
        {
            var isSuccess = false;
            var isLockAcquired = true;

            try
            {
                // Note: WatcherToken could have been cancelled right before this wait:
                // we'll throw an exception that will exit the desired code path
                _devicesLock.Wait(_watcherToken);
                isSuccess = TryUpdateDeviceLocked(diu);
            }
            catch (OperationCanceledException)
            {
                isLockAcquired = false;
            }
            finally
            {
                if (isLockAcquired)
                    _devicesLock.Release();
            }

            return isSuccess;
        }

        /// <summary>
        /// Same lock pattern as TryAddDevice; only the id of the update is needed to remove an
        /// entry.
        /// </summary>
        private bool TryRemoveDevice(DeviceInformationUpdate diu)
        {
            var isSuccess = false;
            var isLockAcquired = true;

            try
            {
                // Note: WatcherToken could have been cancelled right before this wait:
                // we'll throw an exception that will exit the desired code path
                _devicesLock.Wait(_watcherToken);
                isSuccess = TryRemoveDeviceLocked(diu.Id);
            }
            catch (OperationCanceledException)
            {
                isLockAcquired = false;
            }
            finally
            {
                if (isLockAcquired)
                    _devicesLock.Release();
            }

            return isSuccess;
        }

        /// <summary>
        /// Returns true only when an entry was added. For example, a name containing the identifier
        /// with IsAvailable false becomes a candidate, and a later update can move it to known.
        /// </summary>
        private bool TryAddDeviceLocked(DeviceInformation di)
        {
            var logMethod = $"TryAdd - ";

            // always add unknown devices to unknown list
            if (!di.Name.ToLowerInvariant().Contains(AccessItBleConstants.AccessItIdentifier))
            {
                // Unknown devices are matched by id, so a second DeviceInformation
                // object for the same id is not added again.
                if (_unknownDevices.Any(u => u.Id == di.Id)) return false;
                _logger.Info($"{logMethod} add unknown device");
                _unknownDevices.Add(di);
                return true;
            }

            // if device is in known list, ignore
            var knownDevice = _knownDevices.FirstOrDefault(d => d.Identifier == di.Id);
            if (knownDevice != null)
            {
                _logger.Info($"{logMethod} known device skip add");
                return false;
            }

            // if device is already in candidate list, ignore
            var candidateDevice = _candidateDevices.FirstOrDefault(d => d.Identifier == di.Id);
            if (candidateDevice != null)
            {
                _logger.Info($"{logMethod} candidate device skip add");
                return false;
            }

            // again, should be an access it device...
            var device = new WrtAccessItDevice(di, _logger, _dispatcher, _connectionHelper);

            // IsAvailable only chooses the starting list; TryUpdateDeviceLocked moves the device
            // later if availability changes.
            if (device.IsAvailable())
            {
                _logger.Info($"{logMethod} add known device");
                _knownDevices.Add(device);
            }
            else
            {
                _logger.Info($"{logMethod} add candidate device");
                _candidateDevices.Add(device);
            }

            return true;
        }

        /// <summary>
        /// Checks all three lists instead of stopping at the first match, and returns true if any
        /// of them held the id.
        /// </summary>
        private bool TryRemoveDeviceLocked(string deviceId)
        {
            var logMethod = $"TryRemove - ";

            var unknownDevice = _unknownDevices.FirstOrDefault(di => di.Id == deviceId);
            if (unknownDevice != null)
            {
                _logger.Info($"{logMethod} remove unknown device");
                _unknownDevices.Remove(unknownDevice);
            }

            var candidateDevice = _candidateDevices.OfType<WrtAccessItDevice>().FirstOrDefault(d => d.Identifier == deviceId);
            if (candidateDevice != null)
            {
                _logger.Info($"{logMethod} remove candidate device");
                _candidateDevices.Remove(candidateDevice);
            }

            var knownDevice = _knownDevices.OfType<WrtAccessItDevice>().FirstOrDefault(d => d.Identifier == deviceId);
            if (knownDevice != null)
            {
                _logger.Info($"{logMethod} remove known device");
                _knownDevices.Remove(knownDevice);
            }

            return (unknownDevice != null) || (candidateDevice != null) || (knownDevice != null);
        }

        /// <summary>
        /// Applies the update to the entry wherever it is and then re-sorts it. The three blocks
        /// run in order on lists that earlier blocks may already have changed. So an unknown entry
        /// promoted here is looked up again by the candidate or known block in the same call, and a
        /// candidate moved to known is then examined by the known block.
        /// </summary>
        private bool TryUpdateDeviceLocked(DeviceInformationUpdate diu)
        {
            var logMethod = $"TryUpdate - ";

            var unknownDevice = _unknownDevices.FirstOrDefault(di => di.Id == diu.Id);
            if ( unknownDevice != null )
            {
                // Update changes the stored DeviceInformation in place, so a new name carried by
                // the update is seen by the check below.
                unknownDevice.Update(diu);

                // check for potential
                if (unknownDevice.Name.ToLowerInvariant().Contains(AccessItBleConstants.AccessItIdentifier))
                {
                    _logger.Info($"{logMethod} unknown is potential");

                    // verify unknown isn't already in the list
                    if (_knownDevices.FirstOrDefault(d => d.Identifier == unknownDevice.Id) != null)
                    {
                        _logger.Info($"{logMethod} unknown already in known list (why?)");
                    }
                    else if (_candidateDevices.FirstOrDefault(d => d.Identifier == unknownDevice.Id) != null)
                    {
                        _logger.Info($"{logMethod} unknown already in candidate list (why?)");
                    }
                    else
                    {
                        // add to the appropriate list
                        var device = new WrtAccessItDevice(unknownDevice, _logger, _dispatcher, _connectionHelper);
                        if (device.IsAvailable())
                        {
                            _logger.Info($"{logMethod} add known device");
                            _knownDevices.Add(device);
                        }
                        else
                        {
                            _logger.Info($"{logMethod} add candidate device");
                            _candidateDevices.Add(device);
                        }

                        // remove from unknown list
                        _logger.Info($"{logMethod} remove unknown device");
                        _unknownDevices.Remove(unknownDevice);
                    }
                }
            }

            var candidateDevice = _candidateDevices.OfType<WrtAccessItDevice>().FirstOrDefault(d => d.Identifier == diu.Id);
            if (candidateDevice != null)
            {
                _logger.Info($"{logMethod} candidate device");

                candidateDevice.Update(diu);

                // check for removal from candidate list
                if (!candidateDevice.DeviceInfo.Name.ToLowerInvariant().Contains(AccessItBleConstants.AccessItIdentifier))
                {
                    _logger.Info($"{logMethod} moving candidate to unknown");

                    _candidateDevices.Remove(candidateDevice);
                    _unknownDevices.Add(candidateDevice.DeviceInfo);
                }
                else if (candidateDevice.IsAvailable())
                {
                    _logger.Info($"{logMethod} moving candidate to known");

                    _candidateDevices.Remove(candidateDevice);
                    _knownDevices.Add(candidateDevice);
                }
            }

            var knownDevice = _knownDevices.OfType<WrtAccessItDevice>().FirstOrDefault(d => d.Identifier == diu.Id);
            if (knownDevice != null)
            {
                _logger.Info($"{logMethod} known device");

                knownDevice.Update(diu);

                // check for removal from known list
                if (!knownDevice.DeviceInfo.Name.ToLowerInvariant().Contains(AccessItBleConstants.AccessItIdentifier))
                {
                    _logger.Info($"{logMethod} moving known to unknown");

                    _knownDevices.Remove(knownDevice);
                    _unknownDevices.Add(knownDevice.DeviceInfo);
                }
                else if (!knownDevice.IsAvailable())
                {
                    _logger.Info($"{logMethod} moving known to candidate");

                    _knownDevices.Remove(knownDevice);
                    _candidateDevices.Add(knownDevice);
                }
            }

            // An id in none of the lists is ignored and yields false.
            return (unknownDevice != null) || (candidateDevice != null) || (knownDevice != null);
        }
    }
}
