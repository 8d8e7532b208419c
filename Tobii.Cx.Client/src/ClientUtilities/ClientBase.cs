using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using Configuration = System.Configuration.Configuration;

namespace Tobii.Cx.Client.ClientUtilities
{
    /// <summary>
    /// Works as a base for client in client-server communication with WCF.
    /// </summary>
    /// <typeparam name="TServiceContract">The WCF service contract.</typeparam>
    /// <remarks>
    /// <para>
    /// Usage:
    /// 
    /// 1. Use a using statement to surround the proxy
    /// 2. Wrap service calls in a for loop and a try-catch statement
    /// </para>
    /// </remarks>
    public abstract class ClientBase<TServiceContract> : IDisposable
        where TServiceContract : class
    {
        private readonly Binding _binding;
        private readonly EndpointAddress _address;
        private readonly ChannelFactory<TServiceContract> _channelFactory;
        private TServiceContract _channel;
        private bool _disposed;

        /// <summary>
        /// Creates a Dynamic ClientBase with a default endpoint from the config file.
        /// </summary>
        protected ClientBase()
            : this(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None))
        {
        }

        /// <summary>
        /// Creates a Dynamic ClientBase with a specific config.
        /// </summary>
        /// <param name="configuration">Configuration to use for endpoint.</param>
        protected ClientBase(Configuration configuration)
        {
            // Initialise the endpoint
            ServiceModelConfigHelper helper = new ServiceModelConfigHelper(configuration);

            // The endpoint is matched by contract type rather than by name, so the configuration
            // needs exactly one resolvable endpoint per contract; otherwise the first one found is
            // used.
            ChannelEndpointElement endpoint = helper.GetClientEndpoint(typeof(TServiceContract));
            if (endpoint == null) {
                throw new Exception(String.Format(@"No client endpoint for contract '{0}' was found in configuration.",
                    typeof(TServiceContract).Name));
            }
            
            _binding = helper.GetClientBinding(endpoint);
            _address = helper.GetClientEndpointAddress(endpoint);

            // The factory is built at once but no channel is opened, so construction succeeds even
            // when the service is down; the first connection happens in EnsureChannel.
            _channelFactory = new ChannelFactory<TServiceContract>(_binding, _address);
        }

        /// <summary>
        /// Gets the channel.
        /// </summary>
        protected TServiceContract Channel
        {
            // This stays null until EnsureChannel has been called, so generated proxies that use
            // it before then throw NullReferenceException.
            get { return _channel; }
        }

        /// <summary>
        /// Gets the binding.
        /// </summary>
        protected Binding Binding
        {
            get { return _binding; }
        }

        /// <summary>
        /// Gets the address (service URI).
        /// </summary>
        protected EndpointAddress Endpoint
        {
            get { return _address; }
        }

        /// <summary>
        /// Ensures the channel is open for communication.
        /// </summary>
        public void EnsureChannel()
        {
            // A faulted channel cannot be reused, so a new one replaces it; a channel in any other
            // state, including closed, is kept as it is.
            if (_channel == null || ((ICommunicationObject)_channel).State == CommunicationState.Faulted) {
                _channel = CreateChannel();
            }
        }

        /// <summary>
        /// Overridden by the duplex base, which needs a factory that carries the callback instance.
        /// </summary>
        protected virtual TServiceContract CreateChannel()
        {
            return _channelFactory.CreateChannel();
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls harmless.
            if ( !_disposed ) {
                _disposed = true;

                if ( _channel != null ) {
                    // Close can throw on a faulted channel; that is swallowed so disposal always
                    // finishes and the reference is released.
                    try {
                        ((ICommunicationObject)_channel).Close();
                    } catch {
                        // failsafe
                    }
                    _channel = null;
                }
            }
        }
    }
}
