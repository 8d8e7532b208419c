/*
 * Wraps the GSM provider's device search for the dialog. Initialize subscribes to the provider's
 * search progress, completion and connection-status events. These are relayed as the handler's own
 * events, with nameless devices dropped and iPhones with HFP and MAP support flagged. A search
 * counts as running while the last reported connection state is Searching, and UnInitialize waits
 * for that state to end before dropping the status subscription.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    internal class SearchForDeviceHandler
    {
        private readonly IBetulaApplication _application;
        private readonly IGsmProvider _gsmProvider;
        /// <summary>
        /// Last state reported by ConnectionStatusChanged; it stays Idle until the first report
        /// arrives.
        /// </summary>
        private ConnectionState _connectionState = ConnectionState.Idle;

        public SearchForDeviceHandler(IGsmProvider gsmProvider, IBetulaApplication application)
        {
            _gsmProvider = gsmProvider;
            _application = application;
        }

        public event DeviceSearchCompleteEventHandler DeviceSearchComplete;

        public event DeviceSearchProgressEventHandler DeviceSearchProgress;

        public event DeviceSearchStartedEventHandler DeviceSearchStarted;

        public void Initialize()
        {
            _gsmProvider.DeviceSearchCompleted += DeviceSearchCompleteHandler;
            _gsmProvider.DeviceSearchProgress += DeviceSearchProgressHandler;
            _gsmProvider.ConnectionStatusChanged += OnCtrlStatusChangedHandler;
        }

        public void StartSearch()
        {
            _gsmProvider.StartDevicesSearch();
            _application.UpdateLogHandler("Device Search Started", string.Empty);
        }

        /// <summary>
        /// Does nothing unless the last reported state is Searching, so calling it after a search
        /// has ended logs nothing.
        /// </summary>
        public void StopSearch()
        {
            if (GetIsSearching())
            {
                _gsmProvider.StopDevicesSearch();
                _application.UpdateLogHandler("Device Search Canceled", string.Empty);
            }
        }

        public void UnInitialize()
        {
            _gsmProvider.DeviceSearchCompleted -= DeviceSearchCompleteHandler;
            _gsmProvider.DeviceSearchProgress -= DeviceSearchProgressHandler;
            // Waits while a search is still reported as running and Bluetooth is available,
            // sleeping 10 ms per pass and pumping the UI message loop. The status subscription
            // stays in place until then so that the state can still change.
            while (_connectionState == ConnectionState.Searching && Device.Instance.BlueTooth.IsAvailable)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            _gsmProvider.ConnectionStatusChanged -= OnCtrlStatusChangedHandler;
        }

        private bool GetIsSearching()
        {
            return _connectionState == ConnectionState.Searching;
        }

        private void DeviceSearchCompleteHandler(object sender, EventArgs eventArgs)
        {
            _application.UpdateLogHandler("Device Search Completed", string.Empty);
            DeviceSearchComplete();
        }

        private void DeviceSearchProgressHandler(object sender, ParameterizedEventArgs<SearchAbleDevice> eventArgs)
        {
            SearchAbleDevice searchAbleDevice = eventArgs.Value;
            // Devices with an empty name are neither raised nor logged.
            if (searchAbleDevice.DeviceName != string.Empty)
            {
                // Example: a name that Utils.CheckIsIphone accepts but with HFP-only support stays
                // unflagged. The same name with HfpAndMap is flagged, which adds the asterisk to
                // its row.
                if (Utils.CheckIsIphone(searchAbleDevice.DeviceName) && (searchAbleDevice.ProfileSupport == PhoneProfileSupport.HfpAndMap))
                {
                    searchAbleDevice.IsiPhone = true;
                }
                DeviceSearchProgress(searchAbleDevice);
                _application.UpdateLogHandler(
                    "Device Found : ", searchAbleDevice.DeviceName + " " + searchAbleDevice.ProfileSupport);
            }
        }

        private void OnCtrlStatusChangedHandler(object sender, ConnectionStateEventArgs connectionStateEventArgs)
        {
            ConnectionState prevState = _connectionState;
            _connectionState = connectionStateEventArgs.State;

            //change to searching
            if (prevState != ConnectionState.Searching && _connectionState == ConnectionState.Searching)
            {
                DeviceSearchStarted();
            }
        }

        public delegate void DeviceSearchCompleteEventHandler();

        public delegate void DeviceSearchProgressEventHandler(SearchAbleDevice foundDevice);

        public delegate void DeviceSearchStartedEventHandler();
    }
}
