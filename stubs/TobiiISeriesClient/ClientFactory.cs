// Stand-in for the I-Series device service's client factory (device service not rebuilt): no I-Series service is reachable here.
using System;

namespace Tobii.ISeries.Client
{
    /// <summary>
    /// Connects to the I-Series service. There is no such device or service on this machine, so
    /// creating a client fails the way it does on any other PC.
    /// </summary>
    public class ClientFactory : IDisposable
    {
        public IServiceClient CreateServiceClient()
        {
            throw new ServiceClientException("No I-Series service is available.");
        }

        public void Dispose()
        {
        }
    }
}
