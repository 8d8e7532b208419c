// Stand-in for the device SDK (the eye-tracking framework's proxies to its engines): only what 050 uses; no engine runs here.
using System;
using System.Collections.Generic;
using System.Windows;

namespace ZalreRia.FrameworkAbstraction.Client.Proxies
{
    public interface IHost : IDisposable
    {
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.Settings
{
    public class SettingChangedEventArgs<T> : EventArgs
    {
        public SettingChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; }
        public T NewValue { get; }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction
{
    public enum ActivationMethod
    {
        Dwell,
        Switch,
        Blink
    }

    public enum DwellFeedbackType
    {
        Undefined,
        Default,
        Clock,
        Invisible
    }

    public enum StaticFeedbackType
    {
        PulsatingDot,
        Invisible
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.Applet
{
    public enum AppletType
    {
        TrackStatus,
        WindowsControl,
        Settings
    }

    public interface IApplet
    {
        bool IsRunning { get; }
        void Launch();
        void Shutdown();
    }

    public interface IAppletHost
    {
        IApplet GetApplet(AppletType appletType);
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.Applet.TrackStatus
{
    public interface ITrackStatusApplet : IApplet
    {
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking
{
    using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.GazeData;
    using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction;

    public enum EngineType
    {
        NONE,
        TEC,
        EYEASSIST
    }

    public class IsConnectedChangedEventArgs : EventArgs
    {
        public IsConnectedChangedEventArgs(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; }
    }

    public class IsDetectingEyesChangedEventArgs : EventArgs
    {
        public IsDetectingEyesChangedEventArgs(bool isDetectingEyes)
        {
            IsDetectingEyes = isDetectingEyes;
        }

        public bool IsDetectingEyes { get; }
    }

    public interface IEyeTracker
    {
        string SerialNumber { get; }
        bool IsConnected { get; }
        event EventHandler<IsConnectedChangedEventArgs> IsConnectedChanged;
        event EventHandler<IsDetectingEyesChangedEventArgs> IsDetectingEyesChanged;
    }

    public interface ICoordinateProvider
    {
        event EventHandler<CoordinateChangedEventArgs> CoordinateChanged;
    }

    public interface ICalibration
    {
        event EventHandler CalibrationCompleted;
        void Calibrate();
    }

    public interface IEyeTrackingHost
    {
        EngineType EngineType { get; }
        IEyeTracker EyeTracker { get; }
        ICoordinateProvider CoordinateProvider { get; }
        ICalibration Calibration { get; }
        IUnboundPropertiesController UnboundPropertiesController { get; }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.GazeData
{
    public class CoordinateChangedEventArgs : EventArgs
    {
        public CoordinateChangedEventArgs(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction
{
    public class HasGazeFocusChangedEventArgs : EventArgs
    {
        public HasGazeFocusChangedEventArgs(bool hasGaze)
        {
            HasGaze = hasGaze;
        }

        public bool HasGaze { get; }
    }

    /// <summary>Regions (interactors) that are not bound to a window of their own; a region is known by the caller's id.</summary>
    public interface IUnboundPropertiesController
    {
        void AddInteractor(Rect bounds, object regionId, string windowId);
        void RemoveInteractor(object regionId);
        void AddHasGazeCallback(object regionId, EventHandler<HasGazeFocusChangedEventArgs> callback);
        void AddActivationCallback(object regionId, EventHandler callback);
        void RemoveActivationCallback(object regionId, EventHandler callback);
        void SetDwellTime(object regionId, int dwellTimeMilliseconds);
        void SetIsAlwaysInteractive(object regionId, bool isAlwaysInteractive);
        void WindowDestroyed(string windowId);
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.Config
{
    public class UnboundRegionInteractionConfig
    {
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.EyeAssist
{
    using ZalreRia.EyeAssist.Client.Settings;

    public class EyeAssistEngine
    {
        public EyeAssistEngine(SettingsProvider settingsProvider, Tobii.Interaction.Host eyeXHost)
        {
            SettingsProvider = settingsProvider;
            EyeXHost = eyeXHost;
        }

        public SettingsProvider SettingsProvider { get; }
        public Tobii.Interaction.Host EyeXHost { get; }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.EyeAssist.Settings
{
    public abstract class EyeAssistSettingsHostBase : IHost
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.EyeAssist.EyeTracking.RegionInteraction.Unbound
{
    public abstract class EyeXUnboundPropertiesController
    {
        public Tobii.Interaction.VirtualWindowsAgent EyeXVirtualWindowsAgent { get; protected set; }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.TecSDK
{
    public class TecSdkEngine
    {
        public bool IsInitialized { get; private set; }

        /// <summary>The application's credentials are checked here; the stand-in always refuses them.</summary>
        public void Initialize(string applicationName, string clientPassword)
        {
            throw new UnauthorizedAccessException("TEC SDK licence refused for " + applicationName + ".");
        }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.TecSDK.Settings
{
    using ZalreRia.FrameworkAbstraction.Client.Proxies.Settings;

    public abstract class TecSdkSettingsHostBase : IHost
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected void TriggerSettingChanged<T>(EventHandler<SettingChangedEventArgs<T>> handler, SettingChangedEventArgs<T> e)
        {
            handler?.Invoke(this, e);
        }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.Grid
{
    using ZalreRia.FrameworkAbstraction.Client.Proxies.Grid.Profiles;
    using ZalreRia.FrameworkAbstraction.Client.Proxies.Grid.Settings;

    public class GridEngine
    {
        public GridEngine(IProfileManager profileManager, IGridSettingsProvider settingsProvider)
        {
            ProfileManager = profileManager;
            SettingsProvider = settingsProvider;
        }

        public IProfileManager ProfileManager { get; }
        public IGridSettingsProvider SettingsProvider { get; }
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.Grid.Profiles
{
    public interface IProfileManager
    {
        string CurrentProfile { get; set; }
        IEnumerable<string> Profiles { get; }
        void Create(string profileName, string basedOn);
        void Remove(string profileName);
        event EventHandler CurrentProfileChanged;
        event EventHandler ProfilesChanged;
    }
}

namespace ZalreRia.FrameworkAbstraction.Client.Proxies.Grid.Settings
{
    using ZalreRia.FrameworkAbstraction.Client.Proxies.Settings;
    using Interaction = ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction;

    public abstract class GridSettingsHostBase : IHost
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public interface IGridSettingsProvider
    {
        int DwellTimeInMs { get; set; }
        Interaction.ActivationMethod ActivationMethod { get; set; }
        Interaction.DwellFeedbackType DwellFeedbackType { get; set; }
        double DwellFeedbackSize { get; set; }
        Interaction.StaticFeedbackType StaticFeedbackType { get; set; }
        string DwellFeedbackColor { get; set; }
        int SwitchClickPressDurationInMs { get; set; }
        int SwitchClickRepeatDurationInMs { get; set; }
        bool ContinuousDwellActivationEnabled { get; set; }
        bool IsPaused { get; set; }

        event EventHandler<SettingChangedEventArgs<Interaction.ActivationMethod>> ActivationMethodChanged;
        event EventHandler<SettingChangedEventArgs<Interaction.DwellFeedbackType>> DwellFeedbackTypeChanged;
        event EventHandler<SettingChangedEventArgs<int>> DwellTimeInMsChanged;
        event EventHandler<SettingChangedEventArgs<string>> DwellFeedbackColorChanged;
        event EventHandler<SettingChangedEventArgs<double>> DwellFeedbackSizeChanged;
        event EventHandler<SettingChangedEventArgs<Interaction.StaticFeedbackType>> StaticFeedbackTypeChanged;
        event EventHandler<SettingChangedEventArgs<bool>> IsPausedChanged;
        event EventHandler<SettingChangedEventArgs<int>> SwitchClickPressDurationInMsChanged;
        event EventHandler<SettingChangedEventArgs<int>> SwitchClickRepeatDurationInMsChanged;
        event EventHandler<SettingChangedEventArgs<bool>> ContinuousDwellActivationEnabledChanged;
    }
}
