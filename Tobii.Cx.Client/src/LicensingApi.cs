/*
 * Client-side singleton that talks to the licensing service, either a WCF client built from the CX
 * service config file or the in-memory dummy, and caches its answers. Queries connect on demand
 * through TestConnection, fetch from the service only while their cache is marked dirty, and
 * otherwise return the cached value. License-change callbacks arrive through
 * CxLicensingApiCallback in OnRaiseLicenseEvent, which marks every cache dirty and relays the
 * event to subscribers in EventListnerPool. A service exception during any call is logged, the
 * connection is dropped and the exception rethrown, so the next call reconnects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using log4net;
using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Licenses;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// LicensingApi
    /// Sends powerboard licensing requests and information to/from the CX Server.
    /// </summary>
    public class LicensingApi : ILicensingApi
    {
        #region Private
        /// <summary>
        /// Built by the static initializer, so the SynchronizationContext captured in the
        /// constructor belongs to the thread that triggers the type's static initialization.
        /// </summary>
        private static readonly LicensingApi _instance = new LicensingApi();
        private static readonly ILog Log = LogManager.GetLogger(typeof(LicensingApi));

        /// <summary>
        /// Null means disconnected; IsConnected reads only this field, and service calls are made
        /// after TestConnection has set it.
        /// </summary>
        private ICxLicensingApi _licensingService;
        private EventPool<LicensingEvent> _eventListnerPool = new EventPool<LicensingEvent>();

        private readonly CxLicensingApiCallback _callBack;
        private readonly InstanceContext _callBackContext;

        /// <summary>
        /// Counts Connect calls since the last Disconnect; the server Subscribe is sent only on the
        /// 0 to 1 transition, and Disconnect resets it to 0.
        /// </summary>
        private int _serverEventSubscriptions = 0;

        // Local copys of data.  They are cached on the device for a certain number of hours.
        private List<LicenseListData> _licenseData;
        private LicApplicationFlags _licensedApplications;
        /// <summary>
        /// Volatile so the unlocked first check of each double-checked refresh sees writes from
        /// other threads, including OnRaiseLicenseEvent on a WCF thread.
        /// </summary>
        private volatile bool _dirtyLicenses = true;
        private volatile bool _dirtyApplications = true;
        private volatile bool _dirtyDevices = true;
        /// <summary>
        /// Time until which the trial fields count as fresh: a refresh sets it four hours ahead,
        /// and MinValue or the current time marks them stale.
        /// </summary>
        private DateTime _dirtyTrial = DateTime.MinValue;
        private bool _isTrying;
        private bool _hasTried;
        private int _trialTimeLeft;
        private LicHardwareFlags _licensedDevices;
        /// <summary>
        /// Serialises connecting, disconnecting and cache refreshes; event-pool access uses
        /// lock(this) instead, so posting events does not wait on a server call.
        /// </summary>
        private readonly object _lockObj = new object();
        private readonly SynchronizationContext _context;

        #endregion

        #region Ctors

        private LicensingApi()
        {
            _context = SynchronizationContext.Current;

            try
            {
                _callBack = new CxLicensingApiCallback(this);
                // The InstanceContext wraps the callback so the WCF client created in Connect can
                // deliver callbacks to it; no connection is made here.
                _callBackContext =  new InstanceContext(_callBack);

                _licensingService = null;
            }
            catch (Exception e)
            {
                _licensingService = null; // Set to disconnected
                Log.Fatal("Licensing service failure", e);
                throw;
            }
        }

        #endregion

        #region Client API

        /// <summary>
        /// LicensingApi
        /// </summary>
        public static LicensingApi Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Connect
        /// Connect Service.
        /// Note: Waits until service responds.
        /// </summary>
        /// <returns>True if success</returns>
        public Boolean Connect()
        {
            try
            {
                // Disconnect takes the same _lockObj, which Monitor allows because this thread
                // already holds it; it releases any previous client and resets the subscription
                // count.
                lock (_lockObj)
                {
                    if (_licensingService != null)
                    {
                        Disconnect();
                    }

                    if (UtilityApi.UseServerDummy)
                    {
                        _licensingService = new CxLicensingApiClientDummy(_callBack);
                    }
                    else
                    {
                        // The client reads its endpoint settings from the file named by
                        // CxApi.CxServiceConfigFilename through AppConfigHelper.
                        _licensingService = new CxLicensingApiClient(_callBackContext, AppConfigHelper.GetAppConfigFromFile(CxApi.CxServiceConfigFilename));
                        ((CxLicensingApiClient)_licensingService).EnsureChannel();
                    }

                    _serverEventSubscriptions++;
                    if (_serverEventSubscriptions == 1)
                    {
                        _licensingService.Subscribe();
                    }

                }
            }
            catch (Exception e)
            {
                // Leaves the API disconnected before rethrowing, so the next TestConnection tries
                // a fresh Connect.
                _licensingService = null; // Set to disconnected
                Log.Fatal("Connect to licensing service failed.", e);
                throw;
            }

            return IsConnected;
        }

        /// <summary>
        /// Disconnect
        /// Disconnect Service.
        /// </summary>
        /// <returns>True if was previously connected</returns>
        public Boolean Disconnect()
        {
            // Captured before taking the lock; the result reports whether a service existed when
            // the call began.
            var previouslyConnected = IsConnected;

            lock (_lockObj)
            {
                if (_licensingService != null && _serverEventSubscriptions > 0)
                {
                    try
                    {
                        // A failing UnSubscribe is only logged, so the client is still disposed
                        // and the state reset.
                        _licensingService.UnSubscribe();
                    }
                    catch (Exception e) {
                        Log.Error("LicensingApi.Disconnect, UnSubscribe error.",e);
                    }
                }
                IDisposable client = _licensingService as IDisposable;
                if (client != null)
                {
                    client.Dispose();
                }
                _licensingService = null; // Set to disconnected
                _serverEventSubscriptions = 0;
            }

            return previouslyConnected;
        }

        /// <summary>
        /// TestConnection
        /// Test that CxServer is up and running.
        /// Note: Waits until service responds.
        /// </summary>
        /// <returns>True if connected</returns>
        public bool TestConnection()
        {
            // Connects as a side effect; Connect throws on failure instead of returning false, so
            // callers below see the exception.
            if (!IsConnected)
                Connect();

            return IsConnected;
        }

        /// <summary>
        /// IsConnected
        /// </summary>
        public Boolean IsConnected
        {
            get { return _licensingService != null; }
        }

        /// <summary>
        /// EventListnerPool
        /// Hold all the singelton LicensingEvents listeners
        /// </summary>
        public EventPool<LicensingEvent> EventListnerPool
        {
            get { return _eventListnerPool; }
            set { _eventListnerPool = value; }
        }

        /// <summary>
        /// Subscribe
        /// Subsriptions to event-streams from server
        /// </summary>
        /// <param name="sink">Observer reference to event aggregator.</param>
        public void Subscribe(EventHandler<LicenseEventArgs> sink)
        {
            Log.Debug("Subscribe: add subscription:" + LicensingEvent.LicenseChanged);
            lock (this)
            {
                // Sinks are kept locally; this does not change the server subscription counted in
                // Connect.
                EventListnerPool.Subscribe(LicensingEvent.LicenseChanged, sink);
            }
        }
        #endregion

        #region Internals

        /// <summary>
        /// OnRaiseLicenseEvent
        /// Enqueue a new event to transmitt, onward to subscribers on the client side of EventPool
        /// </summary>
        internal virtual void OnRaiseLicenseEvent(LicenseEventArgs eventToTransmitt)
        {
            // Caches are invalidated before listeners run, so a handler that queries this API
            // fetches fresh data; MinValue makes the next trial property access refetch.
            _dirtyLicenses = true;
            _dirtyApplications = true;
            _dirtyDevices = true;
            _dirtyTrial = DateTime.MinValue; // dirty

            Log.Debug("OnRaiseLicenseEvent: " + eventToTransmitt);
            lock (this)
            {
                // With a captured context the event is posted asynchronously to it; without one,
                // listeners run synchronously on the WCF callback thread.
                if (_context != null)
                    _context.Post(state => EventListnerPool.PostEvent(eventToTransmitt.licEvent, this, eventToTransmitt, false), null);
                else
                {
                    Log.Debug("CxPowerBoardApiCallback: No marshalling to UI thread");
                    EventListnerPool.PostEvent(eventToTransmitt.licEvent, this, eventToTransmitt, true);
                }
            }
        }

        /// <summary>
        /// UpdateTrialData
        /// </summary>
        internal bool UpdateTrialData()
        {
            // True while the trial cache is still valid; only when it is false are the three trial
            // values fetched. The method returns this flag, so true means no server call was made.
            bool shouldUpdate = (_dirtyTrial > DateTime.Now);

            if (!shouldUpdate && TestConnection())
            {
                try
                {
                    lock (_lockObj)
                    {
                        // Check again, just in case it was recently refreshed
                        if (_dirtyTrial < DateTime.Now)
                        {
                            _isTrying = _licensingService.IsTrying();
                            _hasTried = _licensingService.HasTried();
                            _trialTimeLeft = _licensingService.TrialTimeLeft();
                            // E.g. after a refresh at 10:00, the cached trial values are reused
                            // until 14:00 unless a license event, StartTrial or AddLicense marks
                            // them stale first.
                            _dirtyTrial = DateTime.Now.AddHours(4);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error("ApplicationEnabled: Exception:",e);
                    Disconnect();
                    throw;
                }
            }

            return shouldUpdate;
        }

        #endregion

        #region Functions

        /// <summary>
        /// ApplicationEnabled
        /// The given application is enabled.
        /// </summary>
        public bool ApplicationEnabled(LicApplicationFlags which)
        {
            if (_dirtyApplications && TestConnection())
            {
                try
                {
                    lock (_lockObj)
                    {
                        // Check again, just in case it was recently refereshed
                        if (_dirtyApplications)
                        {
                            // One server round trip caches the whole application flag set; later
                            // calls with any argument are answered from it until it is marked
                            // dirty.
                            _licensedApplications = _licensingService.EnabledApplications();
                            _dirtyApplications = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error("ApplicationEnabled: Exception:",e);
                    Disconnect();
                    throw;
                }
            }
            // Every requested bit must be licensed: with cached A|B, asking for A|C returns false,
            // and asking for None returns true.
            return ((_licensedApplications & which) == which);
        }

        /// <summary>
        /// DeviceEnabled
        /// The given device is enabled.
        /// </summary>
        public bool DeviceEnabled(LicHardwareFlags which)
        {
            UpdateDevicesIfNeeded();
            return ((_licensedDevices & which) == which);
        }

        /// <summary>
        /// Shared by DeviceEnabled, AnyDeviceEnabled and AllDevicesEnabled so they all read one
        /// cached device set, refreshed at most once per invalidation.
        /// </summary>
        private void UpdateDevicesIfNeeded()
        {
            if (_dirtyDevices && TestConnection())
            {
                try
                {
                    lock (_lockObj)
                    {
                        // Check again, just in case it was recently refereshed
                        if (_dirtyDevices)
                        {
                            _licensedDevices = _licensingService.EnabledDevices();
                            _dirtyDevices = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error("DeviceEnabled: Exception:",e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns true if any device is enabled (that is, not just the required HID).
        /// </summary>
        public bool AnyDeviceEnabled
        {
            get 
            {
                UpdateDevicesIfNeeded();
                // Joystick alone is treated as no device enabled.
                return (_licensedDevices != LicHardwareFlags.None && _licensedDevices != LicHardwareFlags.Joystick);
            }
        }

        public bool AllDevicesEnabled
        {
            get
            {
                bool all = true;
                UpdateDevicesIfNeeded();
                // Each enumerated value must share at least one bit with the cached devices; the
                // loop stops at the first one that shares none.
                LicHardwareFlags[] setFlags = (LicHardwareFlags[])System.Enum.GetValues(typeof(LicHardwareFlags));
                foreach (LicHardwareFlags flags in setFlags)
                {
                    if ((_licensedDevices & flags) == 0)
                    {
                        all = false;
                        break;
                    }
                }
                return all;
            }
        }

        /// <summary>
        /// GetLicenseData
        /// </summary>
        public List<LicenseListData> GetLicenseData()
        {
            if (_dirtyLicenses && TestConnection())
            {
                try
                {
                    lock (_lockObj)
                    {
                        // Check again, just in case it was recently refereshed
                        if (_dirtyLicenses)
                        {
                            // ToList copies the server's array into the cache; callers receive
                            // that cached list itself, so changes they make to it last until the
                            // next refresh.
                            _licenseData = _licensingService.GetLicenseData().ToList();
                            _dirtyLicenses = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error("GetLicenseData: Exception:",e);
                    Disconnect();
                    throw;
                }
            }
            return _licenseData;
        }

        #region LicTrials
        /// <summary>
        /// HasTried
        /// </summary>
        public bool HasTried
        {
            get { UpdateTrialData(); return _hasTried; }
        }

        /// <summary>
        /// IsTrying
        /// </summary>
        public bool IsTrying
        {
            get { UpdateTrialData(); return _isTrying; }
        }

        /// <summary>
        /// TrialTimeLeft
        /// </summary>
        public int TrialTimeLeft
        {
            get { UpdateTrialData(); return _trialTimeLeft; }
        }

        /// <summary>
        /// StartTrial
        /// </summary>
        public bool StartTrial()
        {
            bool bRet = false;
            if (TestConnection())
            {
                try
                {
                    // Not done under _lockObj; on success every cache is marked dirty so the next
                    // query refetches the new trial state.
                    bRet = _licensingService.StartTrial();
                    if (bRet)
                    {
                        // The current time marks the trial data stale, because UpdateTrialData
                        // refetches once the stored time is no longer in the future.
                        _dirtyTrial = DateTime.Now; // dirty
                        _dirtyLicenses = true;
                        _dirtyApplications = true;
                        _dirtyDevices = true;
                    }
                }
                catch (Exception e)
                {
                    Log.Error("AddLicense: Exception:",e);
                    Disconnect();
                    throw;
                }
            }
            return bRet;
        }
        #endregion

        /// <summary>
        /// AddLicense
        /// </summary>
        public bool AddLicense(string license)
        {
            bool bRet = false;
            if (TestConnection())
            {
                try
                {
                    // A false result leaves every cache untouched.
                    bRet = _licensingService.AddLicense(license);
                    if (bRet)
                    {
                        _dirtyTrial = DateTime.Now; // dirty
                        _dirtyLicenses = true;
                        _dirtyApplications = true;
                        _dirtyDevices = true;
                    }
                }
                catch (Exception e)
                {
                    Log.Error("AddLicense: Exception:",e);
                    Disconnect();
                    throw;
                }
            }
            return bRet;
        }

        public void Refresh()
        {
            if (TestConnection())
            {
                try
                {
                    // What Refresh does is up to the service; this method does not mark its own
                    // caches dirty, leaving that to a LicenseChanged event.
                    _licensingService.Refresh();
                }
                catch (Exception e)
                {
                    Log.Error("Refresh: Exception:",e);
                    Disconnect();
                    throw;
                }
            }
        }

        #endregion
    }
}
