// Stand-in for the device SDK (the eye-tracking framework's host manager): no eye-tracking engine is installed here and its licence check always refuses.
using System;
using ZalreRia.FrameworkAbstraction.Client.Interfaces;
using ZalreRia.FrameworkAbstraction.Client.Licensing;
using ZalreRia.FrameworkAbstraction.Client.Proxies;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Applet;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeAssist;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.Config;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Grid;
using ZalreRia.FrameworkAbstraction.Client.Proxies.TecSDK;

namespace ZalreRia.FrameworkAbstraction.Client
{
    /// <summary>
    /// The single host manager of a program. It creates the program's settings host factory and
    /// asks it for the host of the installed engine; there is none here, so the hosts stay empty.
    /// </summary>
    public class HostManager : IDisposable
    {
        private readonly string _applicationName;
        private readonly string _clientPassword;
        private readonly ILog _log;

        private HostManager(string applicationName, string clientPassword, ILog log)
        {
            _applicationName = applicationName;
            _clientPassword = clientPassword;
            _log = log;
        }

        public static HostManager Instance { get; private set; }

        public IHost SettingsHost { get; private set; }
        public bool IsSettingsHostInitialized => SettingsHost != null;

        public IEyeTrackingHost EyeTrackingHost { get; private set; }
        public bool IsEyeTrackingHostInitialized => EyeTrackingHost != null;

        public IAppletHost AppletHost { get; private set; }
        public bool IsAppletHostInitialized => AppletHost != null;

        /// <summary>The engine installed on this machine: none.</summary>
        private static Interfaces.EngineType InstalledEngine => Interfaces.EngineType.None;

        public static void Create(string applicationName, string clientPassword, ILog log)
        {
            if (Instance == null)
            {
                Instance = new HostManager(applicationName, clientPassword, log);
            }
        }

        public void InitializeSettingsHost<T>() where T : HostFactory, ISettingsHostFactory
        {
            var factory = (T)Activator.CreateInstance(typeof(T), _applicationName, _clientPassword, new LazyEngineHost());
            SettingsHost = factory.CreateSettingsHost(InstalledEngine);
        }

        /// <summary>The applet service comes with an engine; there is none, so no applet host.</summary>
        public void InitializeAppletHost()
        {
            _log?.Warn("No eye-tracking applet service on this machine.");
        }

        public void InitializeEyeTrackingHost(UnboundRegionInteractionConfig config, ILicenseProvider licenseProvider)
        {
            // The stand-in's licence check always refuses, so no tracking engine starts.
            _log?.Warn("Eye-tracking engine licence refused.");
            EyeTrackingHost = new NoEngineHost();
        }

        public void Dispose()
        {
            SettingsHost?.Dispose();
            SettingsHost = null;
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private class NoEngineHost : IEyeTrackingHost
        {
            public Proxies.EyeTracking.EngineType EngineType => Proxies.EyeTracking.EngineType.NONE;
            public IEyeTracker EyeTracker => null;
            public ICoordinateProvider CoordinateProvider => null;
            public ICalibration Calibration => null;
            public Proxies.EyeTracking.RegionInteraction.IUnboundPropertiesController UnboundPropertiesController => null;
        }

        private class LazyEngineHost : ILazyEngineHost
        {
            public Lazy<EyeAssistEngine> EyeAssistEngine { get; } = new Lazy<EyeAssistEngine>(() => throw NotInstalled("EyeAssist"));
            public Lazy<TecSdkEngine> TecSdkEngine { get; } = new Lazy<TecSdkEngine>(() => throw NotInstalled("TecSdk"));
            public Lazy<GridEngine> GridEngine { get; } = new Lazy<GridEngine>(() => throw NotInstalled("Grid"));

            private static Exception NotInstalled(string engine)
            {
                return new InvalidOperationException(engine + " engine is not installed.");
            }
        }
    }

    public abstract class HostFactory
    {
        protected HostFactory(string applicationName, string clientPassword, ILazyEngineHost engines)
        {
            ApplicationName = applicationName;
            ClientPassword = clientPassword;
            Engines = engines;
        }

        protected string ApplicationName { get; }
        protected string ClientPassword { get; }
        protected ILazyEngineHost Engines { get; }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Interfaces
{
    public interface ILog
    {
        void Debug(string message);
        void Info(string message);
        void Warn(string message, Exception ex = null);
        void Error(string message, Exception ex = null);
        void Fatal(string message, Exception ex = null);
    }

    public enum EngineType
    {
        None,
        EyeAssist,
        TecSdk,
        Grid
    }

    public interface ILazyEngineHost
    {
        Lazy<EyeAssistEngine> EyeAssistEngine { get; }
        Lazy<TecSdkEngine> TecSdkEngine { get; }
        Lazy<GridEngine> GridEngine { get; }
    }

    public interface ISettingsHostFactory
    {
        IHost CreateSettingsHost(EngineType engine);
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Licensing
{
    public interface ILicenseProvider
    {
        string StreamEngine { get; }
    }
}
