/*
 * Creates device and scanner objects only after checking that a Bluetooth LE radio exists and is
 * on. The factory passes itself to each object it creates as the connection helper. Device lookups
 * run through the dispatcher, and any lookup failure becomes a connection failure exception.
 */
using System;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Radios;

namespace Briteza.AccessIt.Windows.Common
{
    public class WrtAccessItDeviceFactory : IAccessItDeviceFactory, IBluetoothLeConnectionHelper
    {
        private readonly IAccessItLogger _logger;
        private readonly IAccessItMainThreadDispatcher _dispatcher;

        public WrtAccessItDeviceFactory(IAccessItLogger logger, IAccessItMainThreadDispatcher dispatcher)
        {
            _logger = logger;
            // The dispatcher is required because every device lookup and every created object uses
            // it; the logger is passed on unchecked.
            _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        }

        /// <summary>
        /// A null or empty id returns null instead of throwing. Otherwise the radio check runs
        /// first, so an unavailable adapter is reported apart from a missing device.
        /// </summary>
        public async Task<IAccessItDevice> FactoryDeviceFromIdAsync(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;

            if (!await IsBleAvailableAsync())
            {
                throw new AccessItBluetoothLeUnavailbleException();
            }

            // Any exception from FromIdAsync becomes null here, so a thrown error and a null
            // result both end in the CouldNotGetDevice failure below.
            var bleDevice = await _dispatcher.RunTaskAsync(async () =>
            {
                try {
                    return await BluetoothLEDevice.FromIdAsync(id);
                }
                catch (Exception) {
                    return default(BluetoothLEDevice);
                }
            });

            if (bleDevice == null) {
                throw new AccessItConnectionFailureException(ConnectionFailureReason.CouldNotGetDevice);
            }

            return new WrtAccessItDevice(bleDevice, _logger, _dispatcher, this);
        }

        public async Task<IAccessItDeviceScanner> FactoryDeviceScannerAsync()
        {
            if (!await IsBleAvailableAsync())
            {
                throw new AccessItBluetoothLeUnavailbleException();
            }

            return new WrtAccessItDeviceScanner(_logger, _dispatcher, this);
        }

        /// <summary>
        /// Returns false in every failure case: no default adapter, no LE support, a radio not in
        /// the On state, or any exception, including one from a null radio.
        /// </summary>
        public async Task<bool> IsBleAvailableAsync()
        {
            try
            {
                var adapter = await BluetoothAdapter.GetDefaultAsync();
                if (adapter == null) return false;
                if (!adapter.IsLowEnergySupported) return false;

                var radio = await adapter.GetRadioAsync();
                return radio.State == RadioState.On;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
