using System;
using System.Threading;
using LanriNia.Communicator.DeviceAccess.Interop;
using LanriNia.Communicator.Utilities.DotNet;
using ISwitchHandler = LanriNia.Communicator.DeviceAccess.Interop.ISwitchHandler;

namespace LanriNia.Communicator.DeviceAccess
{
    /// <summary>
    /// Instance provider and provides access to services shared between all device types.
    /// </summary>
    public class Device : IDevice
    {
        private static readonly object SyncLock = new object();
        private static readonly object AddHandlerLock = new object();

        internal Device(DeviceType type,
            ILcdBacklight backlight       = null,
            IWLan         wlan            = null,
            ISettingsDialog settingsDialog= null,
            CustomActions.ICustomActionsController customActionsController         = null,
            IAudioLoopback audioLoopback  = null,
            IBlueTooth blueTooth          = null,
            IEchoCancellationController echoCancellationController = null,
            ISwitchController switchController                     = null,
            ITemperatureInformationController temperatureController= null,
            IAudioJack audioJack          = null)
        {
            Type                     = type;
            LcdBacklight             = backlight;
            WLan                     = wlan;
            SettingsDialog           = settingsDialog;
            AudioLoopback            = audioLoopback;
            BlueTooth                = blueTooth;
            EchoCancellationController = echoCancellationController;
            CustomActionsHandler       = new CustomActions.CustomActionsHandler(customActionsController);
            SwitchHandler              = new SwitchHandler(switchController);
            TemperatureHandler         = new TemperatureHandler(temperatureController);
            AudioJack                = audioJack;

        }

        private static event EventHandler OnDeviceReady;

        private static ManualResetEvent _instanceLocker;
        private static volatile IDevice _instance;
        private static bool _initialized;

        /// <summary>
        /// Get the singleton object for the device.
        /// </summary>
        /// <remarks>
        /// If the device is not initialised, it is initialized on first access, see the <see cref="Initialize"/> method.
        /// </remarks>
        public static IDevice Instance
        {
            get
            { 
                if (_instance != null)
                {
                    return _instance;
                }

                if (!_initialized)
                {
                    Initialize();
                }

                // wait on instance locker in order to ensure that there exists an instance
                var watch = System.Diagnostics.Stopwatch.StartNew();
                _instanceLocker.WaitOne();
                Util.Logger.Instance.Debug($"Waited {watch.ElapsedMilliseconds}ms on the Device instance.");

                return _instance;
            }
        }

        /// <summary>
        /// Return what type of device this device object represent.
        /// </summary>
        public DeviceType Type { get; private set;}

        /// <summary>
        /// Returns the backlight controller device object. Will be null if no such device is present.
        /// </summary>
        public ILcdBacklight LcdBacklight { get; private set;}

        /// <summary>
        /// Returns the WLan device object. Will be null if no such device is present.
        /// </summary>
        public IWLan WLan { get; private set; }

        /// <summary>
        /// Returns the settings dialog device object. Will be null if no such device is present.
        /// </summary>
        public ISettingsDialog SettingsDialog { get; private set; }

        /// <summary>
        /// Returns the audio loopback device object. Will be null if no such device is present.
        /// </summary>
        public IAudioLoopback AudioLoopback { get; private set; }

        /// <summary>
        /// Returns the switch handler object.
        /// </summary>
        public ISwitchHandler SwitchHandler { get; private set; }

        /// <summary>
        /// Returns the Temperature handler object.
        /// </summary>
        public ITemperatureHandler TemperatureHandler { get; private set; }
        
        /// <summary>
        /// Returns the AudioJack object. Will be null if no such device is present.
        /// </summary>
        public IAudioJack AudioJack { get; private set; }

        /// <summary>
        /// Returns the CustomActionsHandler object.
        /// </summary>
        public CustomActions.ICustomActionsHandler CustomActionsHandler { get; private set; }

        public IBlueTooth BlueTooth { get; private set; }

        /// <summary>
        /// Returns the echo cancellation controller object
        /// </summary>
        public IEchoCancellationController EchoCancellationController { get; private set; }

        /// <summary>
        /// Initializes the Device instance,
        /// can be called several times, but will only identify and initialize the device once. 
        /// Call Uninitialize to reinitialize the device after it has been initialized.
        /// </summary>
        public static void Initialize()
        {
            if (_instance == null)
            {
                if (_instanceLocker == null)
                {
                    Interlocked.CompareExchange(ref _instanceLocker, new ManualResetEvent(false), null);
                }

                lock(SyncLock)
                {
                    if (_instance == null)
                    {
                        _instance = CreateDevice(IdentifyDeviceTypeTimed());
                        _instanceLocker.Set();
                    }
                }

                lock (AddHandlerLock)
                {
                    if (OnDeviceReady != null)
                    {
                        EventHelper.Fire(OnDeviceReady, null, EventArgs.Empty);
                    }
                    OnDeviceReady = null;
                }

                _initialized = true;
            }
        }

        /// <summary>
        /// Uninitializes the Device instance, freeing resources that has been allocated.'
        /// Uninitialize will only uninitialize the device if it has been initialized previously.
        /// </summary>
        public static void Uninitialize()
        {
            if (_instance != null)
            {
                _instance.Dispose();
                _instance = null;
                _initialized = false;
            }

            if (_instanceLocker != null)
            {
                _instanceLocker.Dispose();
                _instanceLocker = null;
            }
        }

        /// <summary>
        /// Adds a handler to the delegate that fires when the Device instance is ready.
        /// If the handler is added to the delegate while the instance is ready, the handler will be called on 
        /// the thread that calls this method and then added to the delegate.
        /// </summary>
        /// <remarks>
        /// This method ensures that the handlers added to the delegate will only be triggered after initialization process is completed. In situations which 
        /// handlers may be added between the time that initialization process flagged as done and the time that threads are released and initialization event are fired 
        /// (e.g. context switching cause by the calling this method by multiple threads) this method guarantee that the handlers are called in the 
        /// appropriate calling sequence.
        /// it also avoid multiple creation of Device instance in situations which multiple instances of the Device tried to call this method.
        /// </remarks>
        /// <param name="handler">The handler that Device will callback while the instance is ready</param>
        public static void FireWhenDeviceIsReady(EventHandler handler)
        {            
            if (_instance != null)
            {
                handler(null, EventArgs.Empty);
                return;
            }

            lock (AddHandlerLock)
            {
                if (_instance != null)
                {
                    handler(null, EventArgs.Empty);
                    return;
                }
                    
                OnDeviceReady += handler; 
            }            
        }

        /// <summary>
        ///  Deterministically clean up resources used, can be called several times.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Ask if a feature/service is enabled, features are defined in <see cref="Feature"/>
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public virtual bool IsFeatureEnabled(Feature feature)
        {
            return false;
        }

        /// <summary>
        /// Disconnect from the device.
        /// </summary>
        public virtual void Disconnect()
        {
        }

        /// <summary>
        /// Initialize the thread which Device will use to callback to handlers added to its delegates.
        /// </summary>
        /// <remarks>
        /// When a eye tracking device is disconnected from the Device instance, the thread which populates the Device instance, 
        /// will not be able to use the file handler to call on to the thread that created the handler, to prevent all subsequent callbacks 
        /// from failing the thread that populates the device object must be initialised using this method before a device is disconnected.
        /// </remarks>
        public virtual void InitializeCallbackThread()
        {
            InvokeHelper.Initialize();
        }

        internal static IDevice CreateDevice(DeviceType type)
        {
            switch (type)
            {
                case DeviceType.P10:
                    return P10.Factory.CreateDevice();
                case DeviceType.CSeries:
                    return new CSeries.CSeriesDevice();
                case DeviceType.ISeries:
                    return new ISeries.ISeriesDevice();
                case DeviceType.PigletM8:
                    return new PigletM8.PigletM8Device();
            }

            return GenericPC.Factory.CreateGenericPcDevice();
        }

        protected virtual void Dispose(bool disposing)
        {
            //check if we take care of the resources
            if (!disposing)
            {
                return;
            }

            if (BlueTooth != null)
            {
                BlueTooth.Dispose();
                BlueTooth = null;
            }

            if (LcdBacklight != null)
            {
                LcdBacklight.Dispose();
                LcdBacklight = null;
            }
        }

        private static DeviceType IdentifyDeviceTypeTimed()
        {
            Util.Logger.Instance.Debug("Identifying Device type:");
            var counter = System.Diagnostics.Stopwatch.StartNew();
            var type = IdentifyDeviceType();
            counter.Stop();
            Util.Logger.Instance.Info($"Identified device as {type}. (took {counter.ElapsedMilliseconds}ms)");
            return type;
        }

        private static DeviceType IdentifyDeviceType()
        {
            if (ISeries.ISeriesIdentifier.IdentifyDevice())
            {
                return DeviceType.ISeries;
            }

            if (CSeries.CSeriesIdentifier.IdentifyDevice())
            {
                return DeviceType.CSeries;
            }

            if (P10.P10Identifier.IdentifyDevice())
            {
                return DeviceType.P10;
            }

            if (PigletM8.PigletM8Identifier.IdentifyDevice())
            {
                return DeviceType.PigletM8;
            }

            return DeviceType.GenericPc;
        }
    }
}
