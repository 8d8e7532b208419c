using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSMPlugin
{
    /// <summary>
    /// Passes the core application's signal quality changes on to the signal quality button types.
    /// </summary>
    internal class SignalQualityHandler
    {
        internal delegate void SignalQualityChangedEventHandler();

        internal event SignalQualityChangedEventHandler SignalQualityChanged;

        private IGSMApplication _coreApplication;

        public void Initialize(IGSMApplication coreApplication)
        {
            _coreApplication = coreApplication;
            _coreApplication.SignalQualityChanged += CoreApplicationSignalQualityChanged;
        }

        public void Unsubscribe()
        {
            _coreApplication.SignalQualityChanged -= CoreApplicationSignalQualityChanged;
        }

        /// <summary>
        /// The current signal quality, or null while no device is connected (or before Initialize).
        /// </summary>
        internal ISignalQuality SignalQuality
        {
            get
            {
                if (_coreApplication == null || !_coreApplication.GSMDeviceConnected)
                    return null;
                return _coreApplication.SignalQuality;
            }
        }

        private void CoreApplicationSignalQualityChanged(ISignalQuality signalQuality)
        {
            if (SignalQualityChanged != null)
            {
                SignalQualityChanged();
            }
        }
    }
}
