/*
 * Receives license-change notifications from the licensing service over WCF and passes each one to
 * the LicensingApi that created it, which marks its caches dirty and relays the event to local
 * subscribers.
 */
using log4net;
using System.ServiceModel;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Licenses;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// With UseSynchronizationContext false, WCF runs LicenseChanged on a worker thread, so
    /// LicensingApi does its own marshalling through the context it captured.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class CxLicensingApiCallback : ICxLicensingApiCallback 
    {
        private static ILog Log = LogManager.GetLogger(typeof(CxLicensingApiCallback));

        private LicensingApi _licensingApi;

        public CxLicensingApiCallback(LicensingApi licensingApi)
        {
            _licensingApi = licensingApi;
        }
            
        /// <summary>
        /// LicenseChanged
        ///  Inform subscribes that a license has been changed.
        /// </summary>
        public void LicenseChanged(LicenseEventArgs eventToTransmitt)
        {
            Log.Debug("LicenseChanged: _licensingApi.OnRaiseLicenseEvent");
            _licensingApi.OnRaiseLicenseEvent(eventToTransmitt);
        }
    }
}
