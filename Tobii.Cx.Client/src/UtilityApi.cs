using System;
using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Client.Server;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// UtilityApi
    /// Sends powerboard utility requests and information to/from the CX Server.
    /// </summary>
    public class UtilityApi : IUtilityApi
    {
        /// <summary>
        /// Created eagerly by the type initializer, so every caller shares this one connection
        /// state.
        /// </summary>
        private static readonly UtilityApi _instance = new UtilityApi();

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PowerBoardApi));
        

        //Hack for developer, if an environment variable is set, irrespective of the actual boards state, 
        //we use the dummy client.  This is because if the powerboard is always in the maintenence mode, 
        //it forbids normal operation, which cripples developer work sometimes if they forget to restore the existing state
        private static readonly bool _useServerDummy;
        private ICxUtilityApi _utilityService;

        /// <summary>
        /// Runs once per process, so changing CX_SERVER_DUMMY after first use has no effect until
        /// restart.
        /// </summary>
        static UtilityApi()
        {
            string serverDummy = Environment.GetEnvironmentVariable("CX_SERVER_DUMMY");
            // Any non-empty value enables the dummy; the variable's content is not inspected.
            _useServerDummy = (!String.IsNullOrEmpty(serverDummy));

            if (_useServerDummy)
            {
                Log.Warn("C-Series Server - DUMMY IN USE (environment variable CX_SERVER_DUMMY is set).");
            }
        }

        /// <summary>
        /// UseServerDummy - helper
        /// </summary>
        public static bool UseServerDummy
        {
            get { return _useServerDummy; }
        }

        private UtilityApi()
        {
            try
            {
                _utilityService = null;
            }
            catch (System.IO.IOException e)
            {
                _utilityService = null; // Set to disconnected
                Log.Fatal("Utility service failure", e);
            }
        }

        public static UtilityApi Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Any existing client is dropped first, so a repeated call always builds a fresh one. Only
        /// IOException is caught here; other failures propagate without resetting the field.
        /// </summary>
        public Boolean Connect()
        {
            try
            {
                if (_utilityService != null)
                {
                    Disconnect();
                }

                if (_useServerDummy)
                {
                    _utilityService = new CxUtilityApiClientDummy();
                }
                else
                {
                    // EnsureChannel makes connection failures surface here rather than on the
                    // first service call.
                    _utilityService = new CxUtilityApiClient(AppConfigHelper.GetAppConfigFromFile(CxApi.CxServiceConfigFilename));
                    ((CxUtilityApiClient) _utilityService).EnsureChannel();
                }
            }
            catch (System.IO.IOException e)
            {
                Log.Error("Connect to utility service failed.", e);
                _utilityService = null; // Set to disconnected
                throw;
            }
            return IsConnected;
        }

        public Boolean Disconnect()
        {
            Boolean previouslyConnected = IsConnected;
            IDisposable client = _utilityService as IDisposable;
            if (client != null)
            {
                client.Dispose();
            }
            _utilityService = null;
            return previouslyConnected;
        }

        /// <summary>
        /// Reconnects lazily; a failed Connect throws rather than returning false.
        /// </summary>
        public Boolean TestConnection()
        {
            if (!IsConnected)
                Connect();

            return IsConnected;
        }

        public Boolean IsConnected
        {
            get { return _utilityService != null; }
        }

        /// <summary>
        /// Server version
        /// </summary>
        public String ServerVersion()
        {
            String version = String.Empty;
            if (TestConnection())
            {
                try
                {
                    version = _utilityService.ServerVersion();
                }
                catch (Exception e)
                {
                    Log.Error("ServerVersion: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            return version;
        }
    }
}
