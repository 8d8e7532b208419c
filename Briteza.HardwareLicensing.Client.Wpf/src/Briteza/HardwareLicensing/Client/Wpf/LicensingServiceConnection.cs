/*
 * Opens and tears down a duplex WCF proxy to the licensing service over a named pipe. On each
 * attempt, Open builds a fresh proxy with the caller's callback, treats a successful Ping as proof
 * that the service is reachable, and retries after failures. Service exposes the current proxy,
 * which is null until Open succeeds and null again after Close. All instances share one static
 * endpoint and one binding built by CreateBinding.
 */
using System;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using ZalreRia.HardwareLicensing.Client.Contracts;

namespace Briteza.HardwareLicensing.Client.Wpf
{
    /// <summary>
    /// Opens a connection to the hardware licensing service.
    /// </summary>
    internal class LicensingServiceConnection : IDisposable, ILicensingServiceConnection
    {
        /// <summary>
        /// A fixed local named-pipe endpoint and a binding, each created once and shared by every
        /// connection.
        /// </summary>
        private static readonly EndpointAddress EndPointAddress = new EndpointAddress("net.pipe://localhost/ZalreRia.HardwareLicensing.Service/");
        private static readonly Binding Binding = CreateBinding();

        private readonly ILicensingServiceCallback _licensingServiceCallback;
        private LicensingServiceProxy _licensingService;

        public LicensingServiceConnection(ILicensingServiceCallback callback)
        {
            _licensingServiceCallback = callback;
        }

        public ILicensingService Service => _licensingService;

        public bool Open(CancellationToken ct = default(CancellationToken))
        {
            var openSuccessful = false;
            var count = 0;

            // At most 100 attempts with a 250 ms pause after each failure, so the pauses alone
            // total about 25 seconds. Cancellation is checked only before each attempt, so an
            // attempt or pause already in progress completes first.
            while (!openSuccessful && count < 100 && !ct.IsCancellationRequested)
            {
                count++;
                // A new context and proxy are made per attempt, because a proxy whose call failed
                // is faulted and cannot be reused.
                var context = new InstanceContext(_licensingServiceCallback);
                _licensingService = new LicensingServiceProxy(context, Binding, EndPointAddress);

                try
                {
                    _licensingService.Ping();
                    openSuccessful = true;
                    break;
                }
                catch (Exception )
                {
                    // Discards the failed proxy, leaving Service null if every attempt fails.
                    Close();
                    Thread.Sleep(250);
                }
            }

            return openSuccessful;
        }

        public void Close()
        {
            if (_licensingService == null)
            {
                return;
            }

            try
            {
                // A faulted proxy cannot close gracefully, so it goes straight to Abort.
                if (_licensingService.State != CommunicationState.Faulted)
                {
                    _licensingService.Close();
                }
            }
            finally
            {
                // Runs even when Close throws, so the proxy is aborted unless it reached Closed,
                // and the field is always cleared.
                if (_licensingService.State != CommunicationState.Closed)
                {
                    _licensingService.Abort();
                }

                _licensingService = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposeManaged)
        {
            if (disposeManaged)
            {
                // Dispose managed resources.
                Close();
            }
        }

        /// <summary>
        /// Messages and buffers are capped at 65536 bytes, and ReceiveTimeout is TimeSpan.MaxValue,
        /// so waiting for incoming messages has no time limit.
        /// </summary>
        private static Binding CreateBinding()
        {
            var quotas = new XmlDictionaryReaderQuotas()
                         {
                             MaxDepth = 32,
                             MaxStringContentLength = 8192,
                             MaxArrayLength = 16384,
                             MaxBytesPerRead = 4096,
                             MaxNameTableCharCount = 16384
                         };

            var security = new NetNamedPipeSecurity()
                           {
                               Mode = NetNamedPipeSecurityMode.None,
                               Transport = new NamedPipeTransportSecurity()
                                           {
                                               ProtectionLevel = ProtectionLevel.EncryptAndSign
                                           }
                           };

            var binding = new NetNamedPipeBinding()
                          {
                              CloseTimeout = TimeSpan.FromMinutes(1),
                              OpenTimeout = TimeSpan.FromMinutes(1),
                              ReceiveTimeout = TimeSpan.MaxValue,
                              SendTimeout = TimeSpan.FromMinutes(1),
                              TransactionFlow = false,
                              TransferMode = TransferMode.Buffered,
                              TransactionProtocol = TransactionProtocol.OleTransactions,
                              HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                              MaxBufferPoolSize = 512*1024,
                              MaxBufferSize = 65536,
                              MaxConnections = 10,
                              MaxReceivedMessageSize = 65536,
                              ReaderQuotas = quotas,
                              Security = security
                          };

            return binding;
        }
    }
}
