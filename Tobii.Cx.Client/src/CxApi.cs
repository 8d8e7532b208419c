/*
 * Wraps a PowerBoardApi proxy to a Windows service in a singleton that exposes board settings and
 * readings as properties and raises PropertyChanged as they change. Connect creates the proxy on
 * first use, subscribes OnCallCompletion to every PowerBoardEvent value, then asks the service to
 * refresh settings, whose replies come back as completion events. Setters and command methods only
 * forward a request to the proxy, logging and rethrowing any failure, and leave the backing fields
 * alone. The device-state fields are written only by the Handle methods that OnCallCompletion
 * dispatches to, so their getters return the last value the board confirmed, or the field's
 * initial value before any reply. Static members look up and start the Windows service named by
 * CxServiceName and locate its data folder.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.IO;
using System.Reflection;
using log4net;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Events;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// .Tobii C-Series System Service Client interface.
    /// </summary>
    /// <example>
    /// Usage example:
    /// <code>
    /// CxApi blPoke = CxApi.Instance;
    /// if ( !blPoke.IsConnected )
    /// {
    ///     blPoke.Connect();
    /// }
    /// </code>
    /// </example>
    public class CxApi : INotifyPropertyChanged
    {
        /// <summary>
        /// Matched by exact, case-sensitive string equality against ServiceController.ServiceName
        /// in CxServiceInstalled and CxServiceStatus, and used to open the controller in
        /// StartCxService.
        /// </summary>
        private const string CxServiceName              = "TobiiCxService";
        /// <summary>
        /// Relative path; AppDataFolder appends it to the all-users application data folder, so it
        /// must not start with a separator or drive.
        /// </summary>
        private const string CxServiceCommonAppDataFolder = @"Tobii\C-Series System Service";
        /// <summary>
        /// log4net logger shared by every wrapper: command failures go out at Warn and service
        /// start failures at Error, in both cases before the exception is rethrown.
        /// </summary>
        private static readonly ILog Log                = LogManager.GetLogger(typeof(CxApi));
        /// <summary>
        /// Built by the static initializer; the constructor is private, so this is the only
        /// instance the class creates, and OnPropertyChanged passes it as the event sender.
        /// </summary>
        private static readonly CxApi _instance         = new CxApi();

        //Fields

        private PowerBoardApi      _proxy;
        /// <summary>
        /// The state fields below start at these defaults and are overwritten only by completion
        /// handlers, so right after Connect, until replies arrive, LcdMode reads On, FanMode reads
        /// Auto and FirmwareVersion reads Unknown.
        /// </summary>
        private LcdMode             _lcdMode            = LcdMode.On;
        private RgbLedState         _leftLedState;
        private RgbLedState         _rightLedState;
        private LcdBacklightLevel   _lcdBacklightLevel;
        private LcdBacklightLevelParameters _lcdBacklightCfg;
        private AudioChannel        _audioChannel       = AudioChannel.Stereo;
        private bool                _blueToothEnabled   = false;
        private bool                _gsmEnabled         = false;
        private bool                _gpsEnabled         = false;
        private bool                _tiraEnabled        = false;
        private bool                _joystickEnabled    = false;
        private bool                _wLanEnabled        = false;
        private bool                _lcdSuspendAllowed  = true;
        private bool                _touchScreenEnabled = true;
        private bool                _buttonBacklightEnabled = false;
        /// <summary>
        /// Last routing mask confirmed by PowerSwithRouteCompleted; the four switch setters start
        /// their new mask from this value, not from anything set locally.
        /// </summary>
        private PowerSwitchRouting  _pwrSwRouting;
        private bool                _headphoneOutputEnabled = false;
        private FanMode             _fanMode            = FanMode.Auto;
        private int                 _boardTemperature   = 0;
        private int                 _chassiTemperature  = 0;
        private float               _voltageLevel12V    = 0.0f;
        private float               _voltageLevel5V     = 0.0f;
        private float               _currentConsumption = 0.0f;
        private float               _powerConsumption   = 0.0f;
        private int                 _fanSpeed           = 0;
        private string              _fwVersion          = @"Unknown";
        private string              _serialNumber       = @"Unknown";
        /// <summary>
        /// Per-bit copies of _pwrSwRouting, kept so HandlePowerSwithRouteCompleted can raise
        /// PropertyChanged only for the switch properties whose bit actually flipped.
        /// </summary>
        private bool                _switch1AsOn        = false;
        private bool                _switch1AsOff       = false;
        private bool                _switch2AsOn        = false;
        private bool                _switch2AsOff       = false;
        /// <summary>
        /// Written from two places: UnitTypeCompleted, which ignores Unknown, and
        /// SerialNumberCompleted, which can reset it to Unknown from the serial number prefix.
        /// </summary>
        private UnitType            _unitType           = UnitType.Unknown;
        private int                 _lightSensorValue   = 0;
        private float               _powerMeterValue    = 0;
        private float               _supplyVoltage      = 0;
        private bool                _flightMode         = false;
        private bool                _powerButtonState   = false;
        /// <summary>
        /// Raw value from ExternalPowerEnabledCompleted, passed back unchanged by the
        /// ExternalPowerMode setter.
        /// </summary>
        private short               _externalPowerMode  = 0;
        /// <summary>
        /// Besides backing their getters, these four are resent by each single-temperature setter
        /// for the three temperatures it does not change.
        /// </summary>
        private int                 _fanOnTemperaturePortable = 0;
        private int                 _fanOffTemperaturePortable = 0;
        private int                 _fanOnTemperatureMounted = 0;
        private int                 _fanOffTemperatureMounted = 0;
        /// <summary>
        /// Cache pair for CxServiceInstalled: once _serviceInstalledChecked is true,
        /// _serviceInstalled is returned without another service lookup.
        /// </summary>
        private bool                _serviceInstalledChecked = false;
        private bool                _serviceInstalled = false;
        /// <summary>
        /// Stored as the raw integers from IntEventArgs; no range or meaning is checked here.
        /// </summary>
        private int                 _mountedModeAllow = 0;
        private int                 _speakerOperationAllow = 0;
        /// <summary>
        /// Left at the enum's default value until ThermalManagementModeCompleted arrives.
        /// </summary>
        private ThermalManagementMode _thermalManagementMode;
        private int                 _shutdownTemperatureLimitPortable = 0;
        private int                 _shutdownTemperatureLimitMounted = 0;
        private int                 _fanSlopePortable = 0;
        private int                 _fanSlopeMounted = 0;

        //Ctor

        private CxApi()
        {
        }

        //Properties

        /// <summary>
        /// Return a singleton instance.
        /// </summary>
        public static CxApi Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Calls the proxy on each use with no null check, so Connect must have run first or this
        /// throws NullReferenceException. The Bluetooth, GPS, GSM, WLAN and IR setters call it to
        /// decide whether to send the requested value or false.
        /// </summary>
        public HwModules GetAvailableModules()
        {
            return _proxy.GetAvailableModules();
        }

        /// <summary>
        /// Connect to the service.
        /// </summary>
        public void Connect()
        {
            // Subscribing before the refresh means the completions for the requested settings have
            // a handler when they arrive.
            ConnectAndSubscribe();

            // Requests every setting with fromEEProm false; the values reach the fields through
            // OnCallCompletion, not through a return value. If the refresh throws, the proxy stays
            // connected and subscribed.
            RefreshAllSettings(false);
        }

        /// <summary>
        /// Same as Connect, but only the listed settings are refreshed; fields for other settings
        /// keep their defaults or earlier values until some other reply updates them.
        /// </summary>
        public void Connect(System.Collections.Generic.IList<PowerBoardSetting> settings)
        {
            // A repeated call while still connected skips the subscribe loop, so only the refresh
            // below runs again.
            ConnectAndSubscribe();

            // Passes false as fromEEProm together with the caller's list, exactly as given.
            RefreshSettings(false, settings);
        }

        /// <summary>
        /// Connect proxy to service.
        /// </summary>
        private void ConnectAndSubscribe()
        {
            // The proxy is created once and then reused, including after Disconnect.
            if (_proxy == null)
            {
                _proxy = new PowerBoardApi();
            }

            // Guard keeps repeated Connect calls while connected from adding a second handler per
            // event, which would make each completion update fields and notify twice.
            if (!_proxy.IsConnected)
            {
                _proxy.Connect();

                // Enum.GetValues yields every defined value, including any without a case in
                // OnCallCompletion's switch; those reach its default branch and are logged as
                // unknown.
                foreach (PowerBoardEvent completionEventType in Enum.GetValues(typeof(PowerBoardEvent)))
                {
                    _proxy.Subscribe<PowerBoardEventArgs>(completionEventType, OnCallCompletion);
                }
            }
        }

        /// <summary>
        /// Disconnect from the service.
        /// </summary>
        public void Disconnect()
        {
            // Calling this before any Connect does nothing, because _proxy is still null.
            if (_proxy != null)
            {
                // Subscriptions are cleared before disconnecting; a later Connect subscribes again
                // as long as the proxy then reports IsConnected false.
                _proxy.ClearAllSubscriptions();
                _proxy.Disconnect(); //Leave reference to proxy so we don't get any exceptions at program exit
            }
        }

        public bool IsConnected
        {
            get
            {
                // False before the first Connect because _proxy is null; after that it mirrors the
                // proxy's own flag.
                bool result = false;

                if (_proxy != null)
                {
                    result = _proxy.IsConnected;
                }

                return result;
            }
        }

        public bool CxServiceInstalled
        {
            get
            {
                // The answer is cached for the lifetime of the singleton, so a service installed
                // or removed after the first read is not noticed.
                if (!_serviceInstalledChecked)
                {
                    ServiceController[] serviceList = ServiceController.GetServices();

                    // The loop does not stop at a match; the flag only ever moves from false to
                    // true within one check.
                    foreach (ServiceController aService in serviceList)
                    {
                        if (aService.ServiceName == CxServiceName)
                        {
                            _serviceInstalled = true;
                        }
                    }

                    _serviceInstalledChecked = true;
                }

                return _serviceInstalled;
            }
        }

        /// <summary>
        /// Start .C-Series System Service
        /// </summary>
        /// <param name="timeoutMilliseconds"> Time in ms waiting for service to reach running state. </param>
        public static void StartCxService(int timeoutMilliseconds)
        {
            // Static and independent of Connect and the proxy, so it can be called before the
            // singleton is connected.
            try
            {
                using (var sc = new ServiceController(CxServiceName))
                {
                    // Example: timeoutMilliseconds 5000 waits up to five seconds for the Running
                    // status.
                    TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                    // Start throws if the service cannot be started, and WaitForStatus throws
                    // System.ServiceProcess.TimeoutException if Running is not reached in time;
                    // the catch logs either case at Error and rethrows the same exception.
                    sc.Start();

                    Log.Info(string.Format("Service {0} started, waiting for running status...", CxServiceName));

                    sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("Unable to start service {0}.", CxServiceName), ex);
                throw;
            }
        }

        /// <summary>
        /// Status of .C-Series System Service.
        /// </summary>
        public static ServiceControllerStatus CxServiceStatus
        {
            get
            {
                // Enumerates all services on every read, unlike the cached CxServiceInstalled.
                ServiceController[] serviceList = ServiceController.GetServices();

                foreach (ServiceController aService in serviceList)
                {
                    if (aService.ServiceName == CxServiceName )
                    {
                        return aService.Status;
                    }
                }

                // A service that is not installed reads as Stopped, so this alone cannot tell
                // missing from stopped; CxServiceInstalled makes that distinction.
                return ServiceControllerStatus.Stopped;
            }
        }

        internal static string CxServiceConfigFilename
        {
            get
            {
                // GetName().Name is the simple name of the assembly containing this class, with no
                // extension, so a name of Client gives Client.dll.config inside AppDataFolder.
                string codeBase = Assembly.GetExecutingAssembly().GetName().Name;
                string cfgFile = Path.Combine(AppDataFolder, codeBase+@".dll.config");
                return cfgFile;
            }
        }

        internal static string AppDataFolder
        {
            get
            {
                // CommonApplicationData is the all-users data folder, so the path is the same for
                // every user account on the machine.
                string cxCommonAppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CxServiceCommonAppDataFolder);
                return cxCommonAppDataFolder;
            }
        }

        /// <summary>
        /// Asks the service to re-read one setting; the new value arrives later through the
        /// matching completion event and handler.
        /// </summary>
        public void RefreshSetting(PowerBoardSetting setting)
        {
            try
            {
                // Like every wrapper below, a failure is logged at Warn and rethrown with throw,
                // which keeps the original stack trace for the caller.
                _proxy.RefreshSetting(setting);
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command", ex);
                throw;
            }
        }

        public void RefreshAllSettings(bool fromEEProm)
        {
            try
            {
                // fromEEProm is passed through unchanged; this class gives it no meaning of its
                // own.
                _proxy.RefreshAllSettings(fromEEProm);
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command", ex);
                throw;
            }
        }

        public void RefreshSettings(bool fromEEProm, System.Collections.Generic.IList<PowerBoardSetting> settings)
        {
            try
            {
                // Both arguments go to the proxy unchanged; nothing here checks the list for null,
                // emptiness or duplicates.
                _proxy.RefreshSettings(fromEEProm, settings);
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command", ex);
                throw;
            }
        }

        /// <summary>
        /// Store relevant settings to NVRAM memory.
        /// </summary>
        public void StoreAllSettings()
        {
            try
            {
                // Its reply, StoreSettingsCompleted, is only confirmed in OnCallCompletion; no
                // field or property changes because of it.
                _proxy.StoreSettings();
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command", ex);
                throw;
            }
        }

        /// <summary>
        /// Read and clear power consumption meter.
        /// </summary>
        public void ReadAndClearPowerMeter()
        {
            try
            {
                // The meter value comes back as ReadAndClearPowerMeterCompleted, whose handler
                // writes PowerMeterValue.
                _proxy.ReadAndClearPowerMeter();
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command", ex);
                throw;
            }
        }

        public void PushResetButton()
        {
            try
            {
                // PushResetCompleted is only confirmed; no state is updated when it arrives.
                _proxy.PushResetButton();
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command", ex);
                throw;
            }
        }

        /// <summary>
        /// Set/get left RGB LED state.
        /// </summary>
        public RgbLedState LeftLedState
        {
            get
            {
                return _leftLedState;
            }
            set
            {
                try
                {
                    // The setter only sends the command. The getter keeps returning the old state
                    // until RgbLedValueCompleted updates the field, and if the command fails it
                    // never changes.
                    _proxy.SetRgbLedValue(RgbLedId.Led1, value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }


        /// <summary>
        /// Set/get right RGB LED state.
        /// </summary>
        public RgbLedState RightLedState
        {
            get
            {
                return _rightLedState;
            }
            set
            {
                try
                {
                    // Same send-only pattern as LeftLedState but for Led2; _rightLedState changes
                    // only when a reply whose Leds include Led2 arrives.
                    _proxy.SetRgbLedValue(RgbLedId.Led2, value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }


        /// <summary>
        /// Set/get LCD backlight level.
        /// </summary>
        public LcdBacklightLevel LcdBacklightLevel
        {
            get
            {
                return _lcdBacklightLevel;
            }
            set
            {
                try
                {
                    // The new level shows up in the getter only after LcdBacklightCompleted.
                    _proxy.SetLcdBacklight(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Set/get LCD automatic backlight control parameters.
        /// </summary>
        public LcdBacklightLevelParameters LcdBacklightConfig
        {
            get
            {
                return _lcdBacklightCfg;
            }
            set
            {
                try
                {
                    // The parameter object is forwarded as given; the getter returns the object
                    // later supplied by LcdBacklightParametersCompleted.
                    _proxy.SetLcdBacklightLevelParameters(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }


        /// <summary>
        /// Set LCD to on ,off or standby.
        /// </summary>
        public LcdMode LcdMode
        {
            get
            {
                return _lcdMode;
            }
            set
            {
                try
                {
                    // The getter keeps reporting the old mode until LcdModeCompleted arrives.
                    _proxy.SetLcdMode(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }


        /// <summary>
        /// set audio channel.
        /// </summary>
        public AudioChannel AudioChannel
        {
            get
            {
                return _audioChannel;
            }
            set
            {
                try
                {
                    // The getter changes only when AudioChannelCompleted reports the channel.
                    _proxy.SetAudioChannel(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set Flight mode state.
        /// </summary>
        public bool FlightMode
        {
            get
            {
                return _flightMode;
            }
            set
            {
                try
                {
                    // Flight mode is forwarded with no module check; FlightModeEnabledCompleted
                    // then sets the field.
                    _proxy.SetFlightModeEnabled(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute FlightMode command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set Bluetooth status.
        /// </summary>
        public bool BlueToothEnabled
        {
            get
            {
                return _blueToothEnabled;
            }
            set
            {
                try
                {
                    // When the Bluetooth bit is missing from the module mask, false is sent
                    // whatever was asked, so setting true on such a unit still issues a disable
                    // request and the field follows whatever the reply reports. Each set makes two
                    // proxy calls, both inside this try.
                    if((GetAvailableModules() & HwModules.Bluetooth) > 0)
                        _proxy.SetBlueToothEnabled(value);
                    else
                        _proxy.SetBlueToothEnabled(false);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set gps status.
        /// </summary>
        public bool GpsEnabled
        {
            get
            {
                return _gpsEnabled;
            }
            set
            {
                try
                {
                    // Same rule as BlueToothEnabled with the GPS bit: without the module, false is
                    // sent instead of the requested value.
                    if((GetAvailableModules() & HwModules.GPS) > 0)
                        _proxy.SetGpsEnabled(value);
                    else
                        _proxy.SetGpsEnabled(false);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set gsm status. If set to true the device will switch on gsm. \Note: the gsm state reports true only if its 
        /// monitoring power is ok after the switch on sequence.
        /// </summary>
        public bool GsmEnabled
        {
            get
            {
                return _gsmEnabled;
            }
            set
            {
                try
                {
                    // Same rule with the GSM bit; the getter follows GsmEnabledCompleted, and also
                    // GsmIgniteCompleted and GsmKillCompleted.
                    if((GetAvailableModules() & HwModules.GSM) > 0)
                        _proxy.SetGsmEnabled(value);
                    else
                        _proxy.SetGsmEnabled(false);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute GsmEnabled command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Issue a gsm a special ignition sequence.
        /// </summary>
        public void GsmIgnite()
        {
            try
            {
                // When the ignite completion arrives, the field is set to true without reading any
                // value from the reply.
                _proxy.GsmIgnite();
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute GsmIgnite command", ex);
                throw;
            }
        }

        /// <summary>
        /// Get/set WLan status.
        /// </summary>
        public bool WLanRfEnabled
        {
            get
            {
                return _wLanEnabled;
            }
            set
            {
                try
                {
                    // Same rule with the WLAN bit; the field updates from WLanRfEnabledCompleted.
                    if((GetAvailableModules() & HwModules.WLAN) > 0)
                        _proxy.SetWLanRfEnabled(value);
                    else
                        _proxy.SetWLanRfEnabled(false);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set Tira status.
        /// </summary>
        public bool TiraEnabled
        {
            get
            {
                return _tiraEnabled;
            }
            set
            {
                try
                {
                   // TiraEnabled is gated by the IR bit of the module mask; without it, false is
                   // sent.
                   if((GetAvailableModules() & HwModules.IR) > 0)
                        _proxy.SetTiraEnabled(value);
                   else
                       _proxy.SetTiraEnabled(false);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Get/set Joystick status.
        /// </summary>
        public bool JoystickEnabled
        {
            get
            {
                return _joystickEnabled;
            }
            set
            {
                try
                {
                    // Unlike the radio setters, the joystick setting is sent without any module
                    // check.
                    _proxy.SetJoystickEnabled(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set Power switch routing.
        /// </summary>
        public PowerSwitchRouting PowerSwitchRouting
        {
            get
            {
                return _pwrSwRouting;
            }
            set
            {
                try
                {
                     // The whole mask is sent; the switch booleans and _pwrSwRouting change only
                     // when PowerSwithRouteCompleted arrives.
                     _proxy.SetPowerSwitchRoute(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set power up on power switch action routing.
        /// </summary>
        public bool PowerUpOnSwitch1
        {
            get
            {
                return _switch1AsOn;
            }
            set
            {
                // The new mask starts from the last routing the board confirmed, not from anything
                // set locally, and only this one bit is toggled. If two switch setters run before
                // the first completion arrives, the second one starts from the old mask and sends
                // it with the first change missing. For example, with a stored mask of
                // UseSwitch1AsPowerUp, setting PowerDownOnSwitch1 sends UseSwitch1AsPowerUp | UseSwitch1AsPowerDown.
                PowerSwitchRouting routing = _pwrSwRouting;

                if (value)
                    routing |= PowerSwitchRouting.UseSwitch1AsPowerUp;
                else
                    routing &= ~PowerSwitchRouting.UseSwitch1AsPowerUp;

                // Assigning through the PowerSwitchRouting property routes the send through its
                // try/catch, so a failure is logged once there and rethrown to this caller.
                PowerSwitchRouting = routing;
            }
        }

        /// <summary>
        /// Get/set power down on power switch action routing.
        /// </summary>
        public bool PowerDownOnSwitch1
        {
            get
            {
                return _switch1AsOff;
            }
            set
            {
                // Same read-modify-send as PowerUpOnSwitch1, on the UseSwitch1AsPowerDown bit: a
                // stored mask of UseSwitch1AsPowerUp | UseSwitch1AsPowerDown with value false
                // sends UseSwitch1AsPowerUp alone.
                PowerSwitchRouting routing = _pwrSwRouting;

                if (value)
                    routing |= PowerSwitchRouting.UseSwitch1AsPowerDown;
                else
                    routing &= ~PowerSwitchRouting.UseSwitch1AsPowerDown;

                PowerSwitchRouting = routing;
            }
        }

        /// <summary>
        /// Get/set power up on power switch action routing.
        /// </summary>
        public bool PowerUpOnSwitch2
        {
            get
            {
                return _switch2AsOn;
            }
            set
            {
                // Toggles only UseSwitch2AsPowerUp in the confirmed mask: a stored mask of
                // UseSwitch1AsPowerDown with value true sends UseSwitch1AsPowerDown |
                // UseSwitch2AsPowerUp.
                PowerSwitchRouting routing = _pwrSwRouting;

                if (value)
                    routing |= PowerSwitchRouting.UseSwitch2AsPowerUp;
                else
                    routing &= ~PowerSwitchRouting.UseSwitch2AsPowerUp;

                PowerSwitchRouting = routing;
            }
        }

        /// <summary>
        /// Get/set power down on power switch action routing.
        /// </summary>
        public bool PowerDownOnSwitch2
        {
            get
            {
                return _switch2AsOff;
            }
            set
            {
                // Toggles only UseSwitch2AsPowerDown; setting false when that bit is already clear
                // resends the unchanged mask.
                PowerSwitchRouting routing = _pwrSwRouting;

                if (value)
                    routing |= PowerSwitchRouting.UseSwitch2AsPowerDown;
                else
                    routing &= ~PowerSwitchRouting.UseSwitch2AsPowerDown;

                PowerSwitchRouting = routing;
            }
        }

        /// <summary>
        /// Enable/disable connected headphone speakers.
        /// </summary>
        public bool HeadPhoneOutputEnabled
        {
            get
            {
                return _headphoneOutputEnabled;
            }
            set
            {
                try
                {
                    // The field changes only when HeadPhoneOutputEnabledCompleted reports the new
                    // state.
                    _proxy.SetHeadPhoneOutputEnabled(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get/set lcd suspend allowed. If lcd backlight paramiters are set to automatic control and the lcd parameter
        /// "suspendAllowed" is set to true it will be automatically switched off after the state ambient light is detected
        /// for the duration defined in the lcd suspend timeout parameter.
        /// </summary>
        public bool LcdSuspendAllowed
        {
            get
            {
                return _lcdSuspendAllowed;
            }
            set
            {
                try
                {
                     // Forwarded as given; LcdSuspendAllowedCompleted updates the getter.
                     _proxy.SetLcdSuspendAllowed(value);
                 }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
             }
        }

        /// <summary>
        /// Get/set fan mode.
        /// </summary>
        public FanMode FanMode
        {
            get
            {
                return _fanMode;
            }
            set
            {
                try
                {
                     // The getter keeps the old mode, starting at Auto, until FanModeCompleted
                     // arrives.
                     _proxy.SetFanMode(value);
                 }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
             }
        }


        /// <summary>
        /// Get/set button backlight status on/off.
        /// </summary>
        public bool ButtonBacklightEnabled
        {
            get
            {
                return _buttonBacklightEnabled;
            }
            set
            {
                try
                {
                     // Sent without a module check; ButtonBacklightCompleted then updates the
                     // field.
                     _proxy.SetButtonBacklight(value);
                 }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
             }
        }

        /// <summary>
        /// Get/set touch screen status on/off.
        /// </summary>
        public bool TouchScreenEnabled
        {
            get
            {
                return _touchScreenEnabled;
            }
            set
            {
                try
                {
                     // The field starts true and changes only through TouchScreenEnabledCompleted.
                     _proxy.SetTouchScreenEnabled(value);
                 }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
             }
        }

        /// <summary>
        /// Get the state of the power button.
        /// </summary>
        public bool PowerButtonState
        {
            get
            {
                // Read-only here; it is written only by PowerButtonStateCompleted.
                return _powerButtonState;
            }
        }

        /// <summary>
        /// Get/set control of external power mode.
        /// </summary>
        public short ExternalPowerMode
        {
            get
            {
                return _externalPowerMode;
            }
            set
            {
                try
                {
                     // The short value is handed to SetExternalPowerEnabled unchanged, and the
                     // reply's value is stored as ExternalPowerMode.
                     _proxy.SetExternalPowerEnabled(value);
                 }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
             }
        }

        /// <summary>
        /// Each of the four fan temperature setters sends all four values, taking the three it does
        /// not change from the last confirmed fields. Example: confirmed 40, 35, 50, 45; setting
        /// this to 42 sends 42, 35, 50, 45. A second setter called before that reply still reads 40
        /// and sends it again.
        /// </summary>
        public int FanOnTemperaturePortable
        {
            get
            {
                return _fanOnTemperaturePortable;
            }
            set
            {
                try
                {
                    _proxy.SetFanControlTemperature(value,_fanOffTemperaturePortable,_fanOnTemperatureMounted,_fanOffTemperatureMounted);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        public int FanOffTemperaturePortable
        {
            get
            {
                return _fanOffTemperaturePortable;
            }
            set
            {
                try
                {
                    // Sends the new portable off temperature with the other three taken from the
                    // confirmed fields.
                    _proxy.SetFanControlTemperature(_fanOnTemperaturePortable, value, _fanOnTemperatureMounted, _fanOffTemperatureMounted);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        public int FanOnTemperatureMounted
        {
            get
            {
                return _fanOnTemperatureMounted;
            }
            set
            {
                try
                {
                    // Sends the new mounted on temperature with the other three taken from the
                    // confirmed fields.
                    _proxy.SetFanControlTemperature(_fanOnTemperaturePortable,_fanOffTemperaturePortable,value,_fanOffTemperatureMounted);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        public int FanOffTemperatureMounted
        {
            get
            {
                return _fanOffTemperatureMounted;
            }
            set
            {
                try
                {
                    // Sends the new mounted off temperature with the other three taken from the
                    // confirmed fields.
                    _proxy.SetFanControlTemperature(_fanOnTemperaturePortable,_fanOffTemperaturePortable,_fanOnTemperatureMounted,value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets all four temperatures in one request, so no value is taken from the stored fields;
        /// the argument order is portable on, portable off, mounted on, mounted off.
        /// </summary>
        public void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted)
        {
            try
            {
                _proxy.SetFanControlTemperature(fanOnTemperaturePortable,fanOffTemperaturePortable,fanOnTemperatureMounted,fanOffTemperatureMounted);
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command", ex);
                throw;
            }
        }


        /// <summary>
        /// Get/set state of audioloopback active.
        /// </summary>
        public bool AudioLoopbackActive
        {
            get
            {
                   // Unlike the other getters, this reads straight from the proxy and sits outside
                   // any try, so before Connect it throws NullReferenceException.
                   return _proxy.AudioLoopbackActive;
            }
            set
            {
                try
                {
                    // A property assignment on the proxy rather than a method call; the completion
                    // handler only raises PropertyChanged so bindings re-read the proxy.
                    _proxy.AudioLoopbackActive=value;
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get controller mounted mode allow state.
        /// </summary>
        public int MountedModeAllow
        {
            get
            {
                    // Read-only; it changes through SetMountedModeAllow and the
                    // MountedModeAllowCompleted reply that follows.
                    return _mountedModeAllow;
            }
        }

        public void SetMountedModeAllow(int value, bool permanent)
        {
            try
            {
                // permanent is passed to the proxy unchanged; the field is not updated here.
                _proxy.SetMountedModeAllow(value, permanent);
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command in SetMountedModeAllow", ex);
                throw;
            }
        }

        /// <summary>
        /// Get controller speaker operation allow state.
        /// </summary>
        public int SpeakerOperationAllow
        {
            get
            {
                    // Read-only; it changes through SetSpeakerOperationAllow and the
                    // SpeakerOperationAllowCompleted reply.
                    return _speakerOperationAllow;
            }
        }

        public void SetSpeakerOperationAllow(int value, bool permanent)
        {
            try
            {
                // Both arguments go to the proxy unchanged; only the completion handler writes
                // _speakerOperationAllow.
                _proxy.SetSpeakerOperationAllow(value, permanent);
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to execute command SpeakerOperationAllowPermanent", ex);
                throw;
            }
        }

        /// <summary>
        /// Get/set thermal management mode.
        /// </summary>
        public ThermalManagementMode ThermalManagementMode
        {
            get
            {
                    return _thermalManagementMode;
            }
            set
            {
                try
                {
                    // The getter returns the enum default until ThermalManagementModeCompleted
                    // arrives.
                    _proxy.SetThermalManagementMode(value);
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to execute command", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get board temperature in C degrees.
        /// </summary>
        public int BoardTemperature
        {
            get
            {
                // Updated by TemperatureCompleted only when the reported value differs, so a
                // repeated reading raises no PropertyChanged.
                return _boardTemperature;
            }
        }

        /// <summary>
        /// Get chassi temperature in C degrees.
        /// </summary>
        public int ChassiTemperature
        {
            get
            {
                return _chassiTemperature;
            }
        }


        /// <summary>
        /// Get shutdown temperature limit for portable mode.
        /// </summary>
        public int ShutdownTemperatureLimitPortable
        {
            get
            {
                // Both shutdown limits come from one ShutdownTemperatureLimitsCompleted reply, and
                // each is notified only if its own value changed.
                return _shutdownTemperatureLimitPortable;
            }
        }

        /// <summary>
        /// Get shutdown temperature limit for mounted mode.
        /// </summary>
        public int ShutdownTemperatureLimitMounted
        {
            get
            {
                return _shutdownTemperatureLimitMounted;
            }
        }

        /// <summary>
        /// Get fan slope control parameters for portable mode.
        /// </summary>
        public int FanSlopePortable
        {
            get
            {
                // Both slopes arrive in one FanSlopeCompleted reply and are notified independently
                // when they differ.
                return _fanSlopePortable;
            }
        }

        /// <summary>
        /// Get fan slope control parameters for mounted mode.
        /// </summary>
        public int FanSlopeMounted
        {
            get
            {
                return _fanSlopeMounted;
            }
        }

        /// <summary>
        /// Get present 12V level in [V].
        /// </summary>
        public float VoltageLevel12V
        {
            get
            {
                // Updated from Voltage12VCompleted only when the level differs from the stored
                // float.
                return _voltageLevel12V;
            }
        }

        /// <summary>
        /// Get present 5V level in [V].
        /// </summary>
        public float VoltageLevel5V
        {
            get
            {
                return _voltageLevel5V;
            }
        }

        /// <summary>
        /// Get C-Series unit type.
        /// </summary>
        public UnitType UnitType
        {
            get
            {
                // Can change twice for one serial number reply, once from the prefix check and
                // once from a later UnitTypeCompleted.
                return _unitType;
            }
        }

        /// <summary>
        /// Get firmware version.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                // Unknown until FirmwareVersionCompleted stores the reply text as given.
                return _fwVersion;
            }
        }

        /// <summary>
        /// Get serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // Unknown until SerialNumberCompleted, which also recomputes UnitType.
                return _serialNumber;
            }
        }

        /// <summary>
        /// Get current consumption in [A].
        /// </summary>
        public float CurrentConsumption
        {
            get
            {
                // Notified only when the new level differs from the stored one.
                return _currentConsumption;
            }
        }

        /// <summary>
        /// Get present power consumption in [mW].
        /// </summary>
        public float PowerConsumption
        {
            get
            {
                return _powerConsumption;
            }
        }

        /// <summary>
        /// Get present fan speed.
        /// </summary>
        public int FanSpeedRpm
        {
            get
            {
                // Zero until the first FanSpeedCompleted; later replies notify only on a change.
                return _fanSpeed;
            }
        }


        /// <summary>
        /// Latest value from internal C-core light sensor.
        /// </summary>
        public int LightSensorValue
        {
            get
            {
                // Every LightSensorCompleted reply raises PropertyChanged, even with an unchanged
                // value.
                return _lightSensorValue;
            }
        }

        /// <summary>
        /// Power meter since last read and clear power meter.
        /// </summary>
        public float PowerMeterValue
        {
            get
            {
                // Written by both PowerMeterCompleted and ReadAndClearPowerMeterCompleted;
                // whichever arrives last wins.
                return _powerMeterValue;
            }
        }

        /// <summary>
        /// Supply voltage in [V].
        /// </summary>
        public float SupplyVoltage
        {
            get
            {
                // Every SupplyVoltageCompleted reply stores and notifies, changed or not.
                return _supplyVoltage;
            }
        }

        
        //Completion handling
        
        private void OnCallCompletion(object sender, PowerBoardEventArgs e)
        {
            try
            {
                // A failed or invalid completion is logged and dropped, so the field keeps its old
                // value and the caller whose setter started the command sees no PropertyChanged.
                if (!e.Success || !e.ValidArguments)
                {
                    Log.Warn(String.Format("Call completion failed, ID={0}, Success={1}, ValidArguments={2}", e.ID, e.Success, e.ValidArguments));
                    return;
                }
                switch (e.ID)
                {
                    //The following do not have to be processed, just a confirmation is enought
                    case PowerBoardEvent.StoreSettingsCompleted:
                    // These replies carry no state to store; reaching the break is the whole
                    // confirmation.
                    case PowerBoardEvent.RecallSettingsCompleted:
                    case PowerBoardEvent.PushResetCompleted:
                        break;

                    // Each case casts with as; if the arguments are not of the expected type the
                    // cast yields null, and a handler that reads e throws NullReferenceException,
                    // which the catch below logs at Error.
                    case PowerBoardEvent.RgbLedValueCompleted:   HandleRgbLedValueCompleted( e as RgbLedEventArgs); break;
                    case PowerBoardEvent.LcdBacklightCompleted:  HandleLcdBacklightCompleted( e as LcdBacklightLevelEventArgs ); break;
                    case PowerBoardEvent.LcdBacklightParametersCompleted: HandleLcdBacklightParametersCompleted( e as LcdBacklightLevelParametersEventArgs ); break;
                    case PowerBoardEvent.LcdModeCompleted:       HandleLcdModeCompleted( e as LcdModeEventArgs ); break;
                    case PowerBoardEvent.AudioChannelCompleted:  HandleAudioChannelCompleted( e as AudioChannelEventArgs ); break;
                    case PowerBoardEvent.FlightModeEnabledCompleted: HandleFlightModeEnabledCompleted( e as EnabledEventArgs ); break;
                    case PowerBoardEvent.GsmEnabledCompleted: HandleGsmEnabledCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.BlueToothEnabledCompleted: HandleBlueToothEnabledCompleted( e as EnabledEventArgs); break;
                    case PowerBoardEvent.GpsEnabledCompleted:    HandleGpsEnabledCompleted( e as EnabledEventArgs); break;
                    case PowerBoardEvent.TiraEnabledCompleted:   HandleTiraEnabledCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.JoystickEnabledCompleted: HandleJoystickEnabledCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.WLanRfEnabledCompleted: HandleWLanRfEnabledCompleted( e as WLanRfEnabledEventArgs); break;
                    case PowerBoardEvent.PowerSwithRouteCompleted: HandlePowerSwithRouteCompleted(e as PowerSwitchRoutingEventArgs); break;
                    case PowerBoardEvent.HeadPhoneOutputEnabledCompleted: HandleHeadPhoneOutputEnabledCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.LcdSuspendAllowedCompleted: HandleLcdSuspendAllowedCompleted(e as LcdSuspendAllowedEventArgs); break;
                    case PowerBoardEvent.FanModeCompleted: HandleFanModeCompleted(e as FanModeEventArgs); break;
                    case PowerBoardEvent.ButtonBacklightCompleted: HandleButtonBacklightCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.TouchScreenEnabledCompleted: HandleTouchScreenEnabledCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.TemperatureCompleted: HandleTemperatureCompleted(e as TemperatureEventArgs); break;
                    case PowerBoardEvent.Voltage12VCompleted: HandleVoltage12VCompleted(e as LevelEventArgs); break;
                    case PowerBoardEvent.Voltage5VCompleted: HandleVoltage5VCompleted(e as LevelEventArgs); break;
                    case PowerBoardEvent.UnitTypeCompleted: HandleUnitTypeCompleted(e as UnitTypeEventArgs); break;
                    case PowerBoardEvent.FirmwareVersionCompleted: HandleFirmwareVersionCompleted(e as TextEventArgs); break;
                    case PowerBoardEvent.SerialNumberCompleted: HandleSerialNumberCompleted(e as TextEventArgs); break;
                    case PowerBoardEvent.CurrentConsumptionCompleted: HandleCurrentConsumptionCompleted(e as LevelEventArgs); break;
                    case PowerBoardEvent.PowerConsumptionCompleted: HandlePowerConsumptionCompleted(e as LevelEventArgs); break;
                    case PowerBoardEvent.FanSpeedCompleted: HandleFanSpeedCompleted(e as FanSpeedEventArgs); break;
                    case PowerBoardEvent.LightSensorCompleted: HandleLightSensorCompleted(e as LightSensorEventArgs); break;
                    case PowerBoardEvent.PowerMeterCompleted: HandlePowerMeterCompleted(e as LevelEventArgs); break;
                    case PowerBoardEvent.SupplyVoltageCompleted: HandleSupplyVoltageCompleted(e as LevelEventArgs); break;
                    case PowerBoardEvent.PowerButtonStateCompleted: HandlePowerButtonStateCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.ExternalPowerEnabledCompleted: HandleExternalPowerEnabledCompleted(e as ExternalPowerEventArgs); break;
                    case PowerBoardEvent.FanControlTemperatureCompleted: HandleFanControlTemperatureCompleted(e as FanControlTemperatureEventArgs); break;
                    case PowerBoardEvent.AudioLoopbackActiveCompleted: HandleAudioLoopbackActiveCompleted(e as EnabledEventArgs); break;
                    case PowerBoardEvent.MountedModeAllowCompleted: HandleMountedModeAllowCompleted(e as IntEventArgs); break;
                    case PowerBoardEvent.SpeakerOperationAllowCompleted: HandleSpeakerOperationAllowCompleted(e as IntEventArgs); break;
                    case PowerBoardEvent.ThermalManagementModeCompleted: HandleThermalManagementModeCompleted(e as ThermalManagementModeEventArgs); break;
                    case PowerBoardEvent.ShutdownTemperatureLimitsCompleted: HandleShutdownTemperatureLimitsCompleted(e as ShutdownTemperatureLimitsEventArgs); break;
                    case PowerBoardEvent.FanSlopeCompleted: HandleFanSlopeCompleted(e as FanSlopeEventArgs); break;

                    // Both GSM handlers ignore their argument, so the field is set even if the
                    // cast gives null.
                    case PowerBoardEvent.GsmIgniteCompleted: 
                        HandleGsmIgniteCompleted(e as EmptyEventArgs); break;
                    case PowerBoardEvent.GsmKillCompleted:
                        HandleGsmKillCompleted(e as EmptyEventArgs); break;
                    case PowerBoardEvent.ReadAndClearPowerMeterCompleted: HandleReadAndClearPowerMeterCompleted(e as LevelEventArgs); break;
                    // Reached by event values that were subscribed through the enum loop but have
                    // no case here.
                    default: 
                        Log.Warn(string.Format("Unknown completion event, ID={0}", e.ID));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions stop here and are not rethrown to the proxy that raised the event;
                // the affected field may already have been written before the failure.
                Log.Error(String.Format("Error in command completion, ID={0}", e.ID), ex);
            }
        }

        /// <summary>
        /// Every name raised is the name of a public property of this class, so bindings by
        /// property name pick up the change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            // The sender is always the singleton instance.
            EventHelper.Fire(PropertyChanged, _instance, new PropertyChangedEventArgs(name));
        }

        private void HandleRgbLedValueCompleted(RgbLedEventArgs e)
        {
            // Leds can carry both bits: a reply for Led1 | Led2 gives both fields the same state
            // and raises two notifications.
            if ((e.Leds & RgbLedId.Led1) > 0)
            {
                _leftLedState = e.LedState;
                OnPropertyChanged("LeftLedState");
            }

            if ((e.Leds & RgbLedId.Led2) > 0)
            {
                _rightLedState = e.LedState;
                OnPropertyChanged("RightLedState");
            }
        }

        private void HandleLcdBacklightCompleted(LcdBacklightLevelEventArgs e)
        {
            // Stored and notified on every reply, changed or not.
            _lcdBacklightLevel = e.Level;
            OnPropertyChanged("LcdBacklightLevel");
        }

        private void HandleLcdBacklightParametersCompleted(LcdBacklightLevelParametersEventArgs e)
        {
            _lcdBacklightCfg = e.Parameters;
            OnPropertyChanged("LcdBacklightConfig");
        }

        private void HandleLcdModeCompleted(LcdModeEventArgs e)
        {
            _lcdMode = e.Mode;
            OnPropertyChanged("LcdMode");
        }

        private void HandleAudioChannelCompleted(AudioChannelEventArgs e)
        {
            _audioChannel = e.Channel;
            OnPropertyChanged("AudioChannel");
        }

        private void HandleFlightModeEnabledCompleted(EnabledEventArgs e)
        {
            // Stored and notified on every FlightModeEnabledCompleted reply.
            _flightMode = e.Enabled;
            OnPropertyChanged("FlightMode");
        }

        private void HandleBlueToothEnabledCompleted(EnabledEventArgs e)
        {
            // The stored value is whatever the board reports, which may differ from what the
            // setter asked for when the module is absent.
            _blueToothEnabled = e.Enabled;
            OnPropertyChanged("BlueToothEnabled");
        }

        private void HandleGpsEnabledCompleted(EnabledEventArgs e)
        {
            _gpsEnabled = e.Enabled;
            OnPropertyChanged("GpsEnabled");
        }

        private void HandleWLanRfEnabledCompleted(WLanRfEnabledEventArgs e)
        {
            // WLAN uses its own argument type but is handled like the other Enabled replies.
            _wLanEnabled = e.Enabled;
            OnPropertyChanged("WLanRfEnabled");
        }

        private void HandleGsmEnabledCompleted(EnabledEventArgs e)
        {
            // One of three handlers that write _gsmEnabled; the last reply to arrive decides the
            // getter.
            _gsmEnabled = e.Enabled;
            OnPropertyChanged("GsmEnabled");
        }

        //Only used for check if PowerBoard have completed the (different) GSM kill command. Transmission is considered to be correct when 
        //event subscription response is EmptyEventArgs and it can be assumed that _gsmEnabled == false
        private void HandleGsmKillCompleted(EmptyEventArgs e)
        {
            _gsmEnabled = false;
            OnPropertyChanged("GsmEnabled");
        }

        //Only used for check if PowerBoard have completed the (different) GSM ignition command. Transmission is considered to be correct when 
        //event subscription response is EmptyEventArgs and it can be assumed that _gsmEnabled == true
        private void HandleGsmIgniteCompleted(EmptyEventArgs e)
        {
            _gsmEnabled = true;
            OnPropertyChanged("GsmEnabled");
        }
        
        private void HandleTiraEnabledCompleted(EnabledEventArgs e)
        {
            // Unconditional store and notify, like the other Enabled handlers.
            _tiraEnabled = e.Enabled;
            OnPropertyChanged("TiraEnabled");
        }

        private void HandleJoystickEnabledCompleted(EnabledEventArgs e)
        {
            // Stored and notified on every JoystickEnabledCompleted reply.
            _joystickEnabled = e.Enabled;
            OnPropertyChanged("JoystickEnabled");
        }

        private void HandlePowerSwithRouteCompleted(PowerSwitchRoutingEventArgs e)
        {
            // Example: a routing of UseSwitch1AsPowerUp | UseSwitch2AsPowerDown gives newSwitch1On
            // and newSwitch2Off true and the other two false.
            bool newSwitch1On = ( (e.Routing & PowerSwitchRouting.UseSwitch1AsPowerUp) > 0 );
            bool newSwitch1Off = ( (e.Routing & PowerSwitchRouting.UseSwitch1AsPowerDown) > 0 );
            bool newSwitch2On = ( (e.Routing & PowerSwitchRouting.UseSwitch2AsPowerUp) > 0 );
            bool newSwitch2Off = ( (e.Routing & PowerSwitchRouting.UseSwitch2AsPowerDown) > 0 );

            // Each switch property is notified only when its bit differs from the stored copy.
            if (newSwitch1On != _switch1AsOn)
            {
                _switch1AsOn = newSwitch1On;
                OnPropertyChanged("PowerUpOnSwitch1");
            }

            if (newSwitch1Off != _switch1AsOff)
            {
                _switch1AsOff = newSwitch1Off;
                OnPropertyChanged("PowerDownOnSwitch1");
            }

            if (newSwitch2On != _switch2AsOn)
            {
                _switch2AsOn = newSwitch2On;
                OnPropertyChanged("PowerUpOnSwitch2");
            }

            if (newSwitch2Off != _switch2AsOff)
            {
                _switch2AsOff = newSwitch2Off;
                OnPropertyChanged("PowerDownOnSwitch2");
            }

            // The full mask is stored and PowerSwitchRouting notified on every reply, even when no
            // switch bit changed.
            _pwrSwRouting = e.Routing;
            OnPropertyChanged("PowerSwitchRouting");
            
        }

        private void HandleHeadPhoneOutputEnabledCompleted(EnabledEventArgs e)
        {
            // Stored and notified on every reply.
            _headphoneOutputEnabled = e.Enabled;
            OnPropertyChanged("HeadPhoneOutputEnabled");
        }

        private void HandleLcdSuspendAllowedCompleted(LcdSuspendAllowedEventArgs e)
        {
            // Stored and notified on every reply, changed or not.
            _lcdSuspendAllowed = e.SuspendAllowed;
            OnPropertyChanged("LcdSuspendAllowed");
        }

        private void HandleFanModeCompleted(FanModeEventArgs e)
        {
            // Stored and notified on every FanModeCompleted reply.
            _fanMode = e.Mode;
            OnPropertyChanged("FanMode");
        }

        private void HandleButtonBacklightCompleted(EnabledEventArgs e)
        {
            // Stored and notified on every reply.
            _buttonBacklightEnabled = e.Enabled;
            OnPropertyChanged("ButtonBacklightEnabled");
        }

        private void HandleTouchScreenEnabledCompleted(EnabledEventArgs e)
        {
            // Stored and notified on every reply.
            _touchScreenEnabled = e.Enabled;
            OnPropertyChanged("TouchScreenEnabled");
        }

        private void HandleTemperatureCompleted(TemperatureEventArgs e)
        {
            // Example: stored 40 and 35, a reply of 41 and 35 updates and notifies only
            // BoardTemperature.
            if (e.BoardTemperature != _boardTemperature)
            {
                _boardTemperature = e.BoardTemperature;
                OnPropertyChanged("BoardTemperature");
            }
            
            if (e.ChassiTemperature != _chassiTemperature)
            {
                _chassiTemperature = e.ChassiTemperature;
                OnPropertyChanged("ChassiTemperature");
            }
        }

        private void HandleShutdownTemperatureLimitsCompleted(ShutdownTemperatureLimitsEventArgs e)
        {
            // Checked separately, so one reply can notify zero, one or both limit properties.
            if (e.PortableValue != _shutdownTemperatureLimitPortable)
            {
                _shutdownTemperatureLimitPortable = e.PortableValue;
                OnPropertyChanged("ShutdownTemperatureLimitPortable");
            }

            if (e.MountedValue != _shutdownTemperatureLimitMounted)
            {
                _shutdownTemperatureLimitMounted = e.MountedValue;
                OnPropertyChanged("ShutdownTemperatureLimitMounted");
            }
        }


        private void HandleFanSlopeCompleted(FanSlopeEventArgs e)
        {
            // Same per-value check as the shutdown limits.
            if (e.PortableValue != _fanSlopePortable)
            {
                _fanSlopePortable = e.PortableValue;
                OnPropertyChanged("FanSlopePortable");
            }

            if (e.MountedValue != _fanSlopeMounted)
            {
                _fanSlopeMounted = e.MountedValue;
                OnPropertyChanged("FanSlopeMounted");
            }
        }

        private void HandleVoltage12VCompleted(LevelEventArgs e)
        {
            // Exact float comparison: any difference, even in the last digit, counts as a change
            // and notifies.
            if (e.Level != _voltageLevel12V)
            {
                _voltageLevel12V = e.Level;
                OnPropertyChanged("VoltageLevel12V");
            }
        }

        private void HandleVoltage5VCompleted(LevelEventArgs e)
        {
            // Exact float comparison, as for the 12V level.
            if (e.Level != _voltageLevel5V)
            {
                _voltageLevel5V = e.Level;
                OnPropertyChanged("VoltageLevel5V");
            }
        }

        private void HandleUnitTypeCompleted(UnitTypeEventArgs e)
        {
            // An Unknown reply is ignored, so a known type is never cleared by this event; only
            // SerialNumberCompleted can reset it.
            if (e.UnitType != UnitType.Unknown)
            {
                _unitType = e.UnitType;
                OnPropertyChanged("UnitType");
            }
        }

        private void HandleFirmwareVersionCompleted(TextEventArgs e)
        {
            // The text is stored exactly as received, then notified.
            _fwVersion = e.Text;
            OnPropertyChanged("FirmwareVersion");
        }

        private void HandleSerialNumberCompleted(TextEventArgs e)
        {
            // The field is written before the prefix checks; if e.Text is null, StartsWith throws
            // with no notification raised, and OnCallCompletion logs the error.
            _serialNumber = e.Text;

            // The unit type is derived from the serial number prefix. For example, "MTC12…" gives
            // C12, and any prefix not listed resets the unit type to Unknown. Both SerialNumber
            // and UnitType are notified every time, even when the value did not change.
            if (_serialNumber.StartsWith("MTC08"))
            {
                _unitType = UnitType.C8;
            }
            else if (_serialNumber.StartsWith("MTC12"))
            {
                _unitType = UnitType.C12;
            }
            else if (_serialNumber.StartsWith("MTC15"))
            {
                _unitType = UnitType.C15;
            }
            else
            {
                _unitType = UnitType.Unknown;
            }

            OnPropertyChanged("SerialNumber");
            OnPropertyChanged("UnitType");
        }

        private void HandleCurrentConsumptionCompleted(LevelEventArgs e)
        {
            // Notified only when the level differs from the stored value.
            if (e.Level != _currentConsumption)
            {
                _currentConsumption = e.Level;
                OnPropertyChanged("CurrentConsumption");
            }
        }

        private void HandlePowerConsumptionCompleted(LevelEventArgs e)
        {
            // Notified only on an exact change of the float value.
            if (e.Level != _powerConsumption)
            {
                _powerConsumption = e.Level;
                OnPropertyChanged("PowerConsumption");
            }
        }

        private void HandleFanSpeedCompleted(FanSpeedEventArgs e)
        {
            // Notified only when the reported speed changes.
            if (_fanSpeed != e.SpeedRpm)
            {
                _fanSpeed = e.SpeedRpm;
                OnPropertyChanged("FanSpeedRpm");
            }
        }

        private void HandleLightSensorCompleted(LightSensorEventArgs e)
        {
            _lightSensorValue = e.Level;
            OnPropertyChanged("LightSensorValue");
        }

        private void HandlePowerMeterCompleted(LevelEventArgs e)
        {
            // Same field and notification as the read-and-clear reply.
            _powerMeterValue = e.Level;
            OnPropertyChanged("PowerMeterValue");
        }

        private void HandleSupplyVoltageCompleted(LevelEventArgs e)
        {
            // Stored and notified on every reply.
            _supplyVoltage = e.Level;
            OnPropertyChanged("SupplyVoltage");
        }

        private void HandleReadAndClearPowerMeterCompleted(LevelEventArgs e)
        {
            // Shares _powerMeterValue with PowerMeterCompleted, so both replies show up as
            // PowerMeterValue.
            _powerMeterValue = e.Level;
            OnPropertyChanged("PowerMeterValue");
        }

        private void HandlePowerButtonStateCompleted(EnabledEventArgs e)
        {
            // Stored and notified on every PowerButtonStateCompleted reply.
            _powerButtonState = e.Enabled;
            OnPropertyChanged("PowerButtonState");
        }

        private void HandleExternalPowerEnabledCompleted(ExternalPowerEventArgs e)
        {
            // Stored as the raw short from the reply, with no range check.
            _externalPowerMode = e.Value;
            // The name raised here matches the ExternalPowerMode property, so bindings to it
            // are refreshed by this handler.
            OnPropertyChanged("ExternalPowerMode");
        }

        private void HandleFanControlTemperatureCompleted(FanControlTemperatureEventArgs e)
        {
            // Example: stored 40, 35, 50, 45 and a reply of 42, 35, 50, 45 notifies only
            // FanOnTemperaturePortable.
            if (_fanOnTemperaturePortable != e.FanOnTemperaturePortable)
            {
                _fanOnTemperaturePortable = e.FanOnTemperaturePortable;
                OnPropertyChanged("FanOnTemperaturePortable");
            }

            if (_fanOffTemperaturePortable != e.FanOffTemperaturePortable)
            {
                _fanOffTemperaturePortable = e.FanOffTemperaturePortable;
                OnPropertyChanged("FanOffTemperaturePortable");
            }

            if (_fanOnTemperatureMounted != e.FanOnTemperatureMounted)
            {
                _fanOnTemperatureMounted = e.FanOnTemperatureMounted;
                OnPropertyChanged("FanOnTemperatureMounted");
            }

            if (_fanOffTemperatureMounted != e.FanOffTemperatureMounted)
            {
                _fanOffTemperatureMounted = e.FanOffTemperatureMounted;
                OnPropertyChanged("FanOffTemperatureMounted");
            }

        }
        private void HandleAudioLoopbackActiveCompleted(EnabledEventArgs e)
        {
            // Nothing is stored because the AudioLoopbackActive getter reads the proxy; the
            // notification makes bindings read it again.
            Log.Info("CxApi.HandleAudioLoopbackActiveCompleted");
            OnPropertyChanged("AudioLoopbackActive");
        }

        private void HandleMountedModeAllowCompleted(IntEventArgs e)
        {
            // Stored and notified on every reply.
            _mountedModeAllow = e.Value;
            OnPropertyChanged("MountedModeAllow");
        }

        private void HandleSpeakerOperationAllowCompleted(IntEventArgs e)
        {
            // Stored and notified on every reply.
            _speakerOperationAllow = e.Value;
            OnPropertyChanged("SpeakerOperationAllow");
        }

        private void HandleThermalManagementModeCompleted(ThermalManagementModeEventArgs e)
        {
            // Stored and notified on every reply, changed or not.
            _thermalManagementMode = e.Mode;
            OnPropertyChanged("ThermalManagementMode");
        }
    }
}
