/*
 * Builds the CSeries device and answers feature and disconnect requests through the API fetched
 * from CSeriesManager.GetApi on each call.
 */
namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    internal class CSeriesDevice : Device
    {
        internal CSeriesDevice()
            : base(DeviceType.CSeries, new CSeriesLcdBacklight(), new CSeriesWLan(), new CSeriesSettingsDialog(),
                  null, new CSeriesAudioLoopback(), null, null, null, null, null)
        {
        }

        /// <summary>
        /// Only Bluetooth and IR map to API flags; every other feature reports false, and so does
        /// every feature when no API exists.
        /// </summary>
        public override bool IsFeatureEnabled(Feature feature)
        {
            var api = CSeriesManager.GetApi();
            if (api == null)
            {
                return false;
            }
            switch (feature)
            {
                case Feature.Bluetooth:
                    return api.BlueToothEnabled;
                case Feature.IR:
                    return api.TiraEnabled;
                default:
                    return false;
            }
        }

        public override void Disconnect()
        {
            var api = CSeriesManager.GetApi();
            api?.Disconnect();
        }
    }
}
