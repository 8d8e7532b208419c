/*
 * Relays the service client's critical temperature notification as CriticalTemperaturWarning,
 * passing the original event arguments through via InvokeHelper. Errors while subscribing are
 * logged, and in that case the event is never raised.
 */
using System;
using Tobii.ISeries.Client;
using Tobii.ISeries.Client.DataTypes;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
    internal class ISeriesTemperatureInformationController : ITemperatureInformationController
    {
        public event EventHandler<EventArgs> CriticalTemperaturWarning;

        internal ISeriesTemperatureInformationController()
        {
            try
            {
                IServiceClient isc = ISeriesManager.Instance;
                if (isc != null)
                {
                    // The client is not stored in a field; this subscription is the only link, and
                    // nothing here unsubscribes.
                    isc.CriticalTemperature += (s, e) => InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(CriticalTemperaturWarning, this, e));
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error("Exception caught while creating the I-Series temperature information controller: " + e.Message);
            }
        }
    }
}
