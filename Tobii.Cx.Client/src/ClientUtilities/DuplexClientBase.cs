using System.Configuration;
using System.ServiceModel;

namespace Tobii.Cx.Client.ClientUtilities
{
    /// <summary>
    /// A base class for a callback client to communicate with a service over a duplex or full-duplex channel.
    /// </summary>
    /// <typeparam name="TServiceContract">The service that the client connects to.</typeparam>
    public abstract class DuplexClientBase<TServiceContract> : ClientBase<TServiceContract>
        where TServiceContract : class
    {
        #region Private members

        private DuplexChannelFactory<TServiceContract> _channelFactory;
        private readonly object _callbackInstance;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a duplex ClientBase with a default callback instance and endpoint from the config file
        /// </summary>
        protected DuplexClientBase() 
            : this(null)
        { }

        /// <summary>
        /// Creates a duplex ClientBase with a user defined callback instance and 
        /// default endpoint from the config file
        /// </summary>
        /// <param name="callbackInstance">callback instance wrapped in an InstanceContext</param>
        protected DuplexClientBase(object callbackInstance)
            : this(callbackInstance, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None))
        { }

        /// <summary>
        /// Creates a duplex ClientBase with a default callback instance and
        /// endpoint using a specific config
        /// </summary>
        /// <param name="callbackInstance">callback instance wrapped in an InstanceContext</param>
        /// <param name="configuration">Configuration to use for endpoint.</param>
        protected DuplexClientBase(object callbackInstance, Configuration configuration)
            : base(configuration)
        {
            // With no callback given, the client itself becomes the callback target.
            _callbackInstance = callbackInstance ?? this;
        }

        #endregion

        #region Public and Protected Members

        protected object CallbackInstance
        {
            get { return _callbackInstance; }
        }

        protected override TServiceContract CreateChannel()
        {
            // The duplex factory is made lazily because the callback instance and the base's
            // binding and address only exist after construction, and the base factory cannot carry
            // a callback.
            if(_channelFactory == null)
                _channelFactory = new DuplexChannelFactory<TServiceContract>(_callbackInstance, Binding, Endpoint);

            return _channelFactory.CreateChannel();
        }

        #endregion
    }
}
