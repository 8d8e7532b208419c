// Stand-in for the hardware licensing service, which can't be had here: it is running and answers, but holds no licence and accepts no key.
using System.Threading;
using Briteza.HardwareLicensing.Client.Wpf;
using Tobii.ISeries.Client.DataTypes;
using ZalreRia.HardwareLicensing.Client.Contracts;

namespace ZalreRia.HardwareLicensing.Service
{
    /// <summary>
    /// Hands the licensing service client a running service and a connection to it.
    /// </summary>
    public class LicensingServiceStandIn : IHardwareLicensingServiceControllerProvider, ILicensingServiceConnectionFactory
    {
        public IServiceController GetHardwareLicensingServiceController()
        {
            return new RunningService();
        }

        public ILicensingServiceConnection CreateConnection(ILicensingServiceCallback callback)
        {
            return new Connection();
        }

        private class RunningService : IServiceController
        {
            public bool IsRunning => true;

            public void Start()
            {
            }
        }

        private class Connection : ILicensingServiceConnection
        {
            public ILicensingService Service { get; private set; }

            public bool Open(CancellationToken ct = default(CancellationToken))
            {
                Service = new RefusingLicensingService();
                return true;
            }

            public void Close()
            {
                Service = null;
            }
        }

        /// <summary>No option is licensed, there is no key, and every key is refused.</summary>
        private class RefusingLicensingService : ILicensingService
        {
            public string GetProductSerialNumber() => string.Empty;
            public LicensedOptions GetLicensedOptions() => LicensedOptions.None;
            public LanguagePack GetLanguagePack() => LanguagePack.None;
            public bool AddLicenseKey(string key) => false;
            public string GetLicenseKey() => string.Empty;
            public string GetLicenseKeyAlphabet() => string.Empty;
            public string GetLicenseKeyPattern() => string.Empty;
            public bool ValidateLicenseKey(string key) => false;
            public void Ping()
            {
            }
        }
    }
}
