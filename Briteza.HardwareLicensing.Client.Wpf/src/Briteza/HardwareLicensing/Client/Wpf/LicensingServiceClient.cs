/*
 * Provides a client for the hardware licensing service. It finds the Windows service through a
 * controller provider, starts it if needed, opens a connection from the factory, and forwards
 * licence queries to that connection's service proxy. The client passes itself as the callback, so
 * licence-change notifications from the service raise LicenseChanged. A single _state field gates
 * every call: TryConnect must reach Connected before the licence members work, and Close resets
 * the state so TryConnect can run again.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using ZalreRia.HardwareLicensing.Client.Contracts;
using Tobii.ISeries.Client.DataTypes;

namespace Briteza.HardwareLicensing.Client.Wpf
{
    /// <summary>
    /// Returns the licensing service controller, or null when the service is not installed; the
    /// client records null as NotInstalled.
    /// </summary>
    public interface IHardwareLicensingServiceControllerProvider
    {
        IServiceController GetHardwareLicensingServiceController();
    }

    public class LicensingServiceClient : ILicensingServiceClient, IDisposable, ILicensingServiceCallback
    {
        private readonly IServiceController _serviceController;
        private readonly ILicensingServiceConnectionFactory _connectionFactory;

        /// <summary>
        /// New until a connection opens, then Connected, and NotInstalled when no controller
        /// exists; TryConnect acts only in New, and the licence members reject New and
        /// NotInstalled.
        /// </summary>
        private LicensingServiceState _state;
        private ILicensingServiceConnection _connection;

        public LicensingServiceClient()
            : this(new DefaultHardwareLicensingServiceControllerProvider(),
                   new DefaultConnectionFactory())
        {
        }

        public LicensingServiceClient(IHardwareLicensingServiceControllerProvider hardwareLicensingServiceProvider,
                                      ILicensingServiceConnectionFactory connectionFactory)
        {
            if (hardwareLicensingServiceProvider == null)
            {
                throw new ArgumentNullException(nameof(hardwareLicensingServiceProvider));
            }

            _connectionFactory = connectionFactory ?? throw new ArgumentNullException(nameof(connectionFactory));
            _state = LicensingServiceState.New;

            // A null controller is permanent for this instance: Close restores NotInstalled too,
            // so TryConnect never tries to connect.
            _serviceController = hardwareLicensingServiceProvider.GetHardwareLicensingServiceController();
            if (_serviceController == null)
            {
                _state = LicensingServiceState.NotInstalled;
            }
        }

        public bool ServiceIsInstalled => _state != LicensingServiceState.NotInstalled;

        public event EventHandler<EventArgs> LicenseChanged;

        public LicensingServiceState TryConnect()
        {
            return TryConnect(default(CancellationToken));
        }

        /// <summary>
        /// Connects only from New and otherwise returns the current state. Every failure leaves the
        /// state at New so the call can be repeated, and exceptions are written to the console, not
        /// rethrown.
        /// </summary>
        public LicensingServiceState TryConnect(CancellationToken ct = default(CancellationToken))
        {
            if (_state != LicensingServiceState.New)
            {
                return _state;
            }

            try
            {
                // False when there is no controller or when cancellation ended the wait before the
                // service was running.
                if (!StartServiceIfNecessary(ct))
                {
                    return _state;
                }

                // Passing this client as the callback routes service notifications to
                // OnLicenseChanged.
                _connection = _connectionFactory.CreateConnection(this);

                if (_connection != null && _connection.Open(ct))
                {
                    _state = LicensingServiceState.Connected;
                }
                else
                {
                    _connection = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            return _state;
        }

        /// <summary>
        /// Each licence member checks the state, then calls the service proxy synchronously over
        /// the open connection.
        /// </summary>
        public string LicenseKey
        {
            get
            {
                ThrowIfStatusIsInvalid();

                return _connection.Service.GetLicenseKey();
            }
        }

        public LicensedOptions LicensedOptions
        {
            get
            {
                ThrowIfStatusIsInvalid();

                return _connection.Service.GetLicensedOptions();
            }
        }

        public LanguagePack LanguagePack
        {
            get
            {
                ThrowIfStatusIsInvalid();

                return _connection.Service.GetLanguagePack();
            }
        }

        public string ProductSerialNumber
        {
            get
            {
                ThrowIfStatusIsInvalid();

                return _connection.Service.GetProductSerialNumber();
            }
        }

        public bool AddLicenseKey(string key)
        {
            ThrowIfStatusIsInvalid();
            return _connection.Service.AddLicenseKey(key);
        }

        /// <summary>
        /// Returns to New rather than to a closed state, so the same client can reconnect by
        /// calling TryConnect again.
        /// </summary>
        public void Close()
        {
            _connection?.Close();
            _connection = null;
            _state = _serviceController == null ? LicensingServiceState.NotInstalled : LicensingServiceState.New;
        }

        public void OnLicenseChanged()
        {
            LicenseChanged?.Invoke(this, EventArgs.Empty);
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
        /// Starts a stopped service, then spins until it reports Running or the token is cancelled;
        /// with a default token the wait has no time limit. The final status is returned, so a
        /// cancelled wait yields false.
        /// </summary>
        private bool StartServiceIfNecessary(CancellationToken ct)
        {
            if (_serviceController == null)
            {
                return false;
            }

            if (!_serviceController.IsRunning)
            {
                _serviceController.Start();
                SpinWait.SpinUntil(() => _serviceController.IsRunning || ct.IsCancellationRequested);
            }

            return _serviceController.IsRunning;
        }

        /// <summary>
        /// Only New and NotInstalled are rejected; any other state is treated as having an open
        /// connection.
        /// </summary>
        private void ThrowIfStatusIsInvalid()
        {
            if (_state == LicensingServiceState.NotInstalled)
            {
                throw new InvalidOperationException("Service is not installed");
            }

            if (_state == LicensingServiceState.New)
            {
                throw new InvalidOperationException("Client is not connected. Call TryConnect first.");
            }
        }

        private class DefaultHardwareLicensingServiceControllerProvider : IHardwareLicensingServiceControllerProvider
        {
            public IServiceController GetHardwareLicensingServiceController()
            {
                ServiceController.GetServices();
                // Picks the installed service whose name equals Constants.ServiceName, or returns
                // null when none matches.
                var controller = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == Constants.ServiceName);
                if (controller == null)
                {
                    return null;
                }

                return new ServiceControllerWrapper(controller);
            }

            private class ServiceControllerWrapper : IServiceController
            {
                private readonly ServiceController _controller;

                public ServiceControllerWrapper(ServiceController controller)
                {
                    _controller = controller;
                }

                public bool IsRunning
                {
                    get
                    {
                        // ServiceController caches Status, so Refresh is needed for the spin wait
                        // in StartServiceIfNecessary to see a change.
                        _controller.Refresh();
                        return _controller.Status == ServiceControllerStatus.Running;
                    }
                }

                public void Start()
                {
                    _controller.Start();
                }
            }
        }

        private class DefaultConnectionFactory : ILicensingServiceConnectionFactory
        {
            public ILicensingServiceConnection CreateConnection(ILicensingServiceCallback callback)
            {
                return new LicensingServiceConnection(callback);
            }
        }
    }
}
