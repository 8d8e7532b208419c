/*
 * Adapts a shared eye-tracking host, its settings host and its applet host to the
 * IInteractionRegionManager contract. The constructor builds the single HostManager instance in a
 * fixed order: settings host, then applet host, then eye-tracking host. It subscribes to their
 * events, picks a prevent-reselection controller by engine type and, for the EYEASSIST engine,
 * wires up an EyeX screen-bounds observer and a virtual windows agent. Host events are re-raised
 * with this manager as sender, and most setting changes are folded into EyeTrackingSettingChanged.
 * Regions are registered with the unbound properties controller under a window id that
 * EnableInteraction may create as a virtual window, and most public methods return early until the
 * constructor has completed without an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using ZalreRia.Redbox.FrameworkAbstraction.SettingsHost;
using ZalreRia.Redbox.FrameworkAbstraction.Utilities;
using ZalreRia.FrameworkAbstraction.Client;
using ZalreRia.FrameworkAbstraction.Client.Proxies;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Applet;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Applet.TrackStatus;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeAssist.EyeTracking.RegionInteraction.Unbound;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.GazeData;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.Config;
using HasGazeFocusChangedEventArgs = ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.HasGazeFocusChangedEventArgs;
using Interaction = Tobii.Interaction;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    /// <summary>
    /// Keeps no region list of its own: region state lives in the unbound properties controller,
    /// and this class only hands it identifiers, rectangles and callbacks.
    /// </summary>
    public class RedBoxHostManager : IInteractionRegionManager
    {
        // this will keep thread context to Redbox FAC single threaded scheduler
        private readonly SingleThreadedTaskQueue _threadContext;

        //EyeTracking
        private bool _interactionEnabled = false;
        /// <summary>
        /// Window id that regions are attached to: the decimal string of a non-zero hwnd, or null.
        /// The constructor clears it for every engine except EYEASSIST, and EnableInteraction fills
        /// it with a virtual window id when it is null and clears it again on disable.
        /// </summary>
        private string _windowId;

        // eyeAssist
        private readonly ITrackStatusApplet _trackStatusApplet;
        /// <summary>
        /// Chosen by engine type in the constructor: TEC gets the TEC controller and every other
        /// engine the EyeAssist one. It stays null if construction threw before that point, and the
        /// PreventReselection property tolerates that.
        /// </summary>
        private readonly PreventReselectionController _preventReselectionController;

        // eyex (Unbound)
        private Interaction.VirtualWindowBase _eyeXVirtualWindow;
        /// <summary>
        /// Only set for the EYEASSIST engine when the settings host exposes an EyeX host; while it
        /// is null, EnableInteraction only flips its flag.
        /// </summary>
        private Interaction.VirtualWindowsAgent _eyeXVirtualWindowsAgent;
        /// <summary>
        /// GUID name of the current virtual window, kept because the agent deletes windows by name
        /// rather than by id.
        /// </summary>
        private string _eyeXVirtualWindowName;
        /// <summary>
        /// Latest screen bounds reported by the observer, used as the bounds of each new virtual
        /// window.
        /// </summary>
        private Tobii.Interaction.Rectangle _eyeXScreenBounds;
        /// <summary>
        /// Created in the constructor; Destroy unsubscribes from it before disposing it.
        /// </summary>
        private Interaction.EngineStateObserver<Interaction.Rectangle> _eyeXScreenBoundsObserver;

        /// <summary>
        /// Set only as the constructor's last step, so it stays false if any initialisation step
        /// threw; guarded methods then return early or return a neutral value.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// The HostManager singleton captured right after Create; some members read
        /// HostManager.Instance directly instead, which refers to the same object.
        /// </summary>
        private HostManager _hostInstance;
        /// <summary>
        /// Handed to HostManager.Create.
        /// </summary>
        private RedBoxLogger _logger;
        /// <summary>
        /// Handed to InitializeEyeTrackingHost together with the region interaction config.
        /// </summary>
        private RedBoxLicenseProvider _licenseProvider;

        /// <summary>
        /// Each event below is raised with this manager as sender, whichever host, controller or
        /// method triggered it.
        /// </summary>
        public event EventHandler<EyeChangedEventArgs> TrackedEyeChanged;
        public event EventHandler<EventArgs> ConnectionStateChanged;
        public event EventHandler<InteractionMode> InteractionModeChanged;
        public event EventHandler<EventArgs> CalibrationFinished;
        public event EventHandler<RawGazePointEventArgs> RawGazeData;
        public event EventHandler<EyeTrackingProfileEventArgs> EyeTrackingProfileSwitched;
        public event EventHandler<EyeTrackingSettingChangedEventArgs> EyeTrackingSettingChanged;
        public event EventHandler<InteractionRegionEventArgs> InteractionRegionActivated;
        public event EventHandler<InteractionRegionEventArgs> InteractionRegionRemoved;
        public event EventHandler<InteractionRegionEventArgs> OnRemovePreventReselectionRegion;

        /// <summary>
        /// Gives an empty string rather than null when there is no host or no tracker.
        /// </summary>
        public string SerialNumber => EyeTrackingHost?.EyeTracker?.SerialNumber ?? string.Empty;

        /// <summary>
        /// Fallback for DwellTime while no settings host exists: 1000 ms.
        /// </summary>
        public TimeSpan DefaultDwellTime => TimeSpan.FromMilliseconds(1000);
        public double DefaultFeedbackSize => 10;

        /// <summary>
        /// Comparing with true turns a null chain (no host or no tracker) into false.
        /// </summary>
        public bool IsConnected => EyeTrackingHost?.EyeTracker?.IsConnected == true;
        public bool WindowsControlIsEnabled => GetWindowsControl()?.IsRunning == true;
        /// <summary>
        /// Only the TEC engine counts as having a default calibration.
        /// </summary>
        public bool HasDefaultCalibration => IsUsingTec;

        /// <summary>
        /// Null until the settings host reports it is initialised. The flag is read from
        /// _hostInstance and the host from HostManager.Instance, which the constructor has already
        /// captured into _hostInstance.
        /// </summary>
        private ISettingsHost SettingsHost => _hostInstance?.IsSettingsHostInitialized == true ? (ISettingsHost) HostManager.Instance.SettingsHost : null;

        private IEyeTrackingHost EyeTrackingHost => _hostInstance?.EyeTrackingHost;

        /// <summary>
        /// Null when the engine is NONE. It is also null when there is no eye-tracking host,
        /// because null differs from NONE and the second ?. then yields null.
        /// </summary>
        private IUnboundPropertiesController UnboundPropertiesController =>
            EyeTrackingHost?.EngineType != EngineType.NONE ? EyeTrackingHost?.UnboundPropertiesController : null;

        private bool IsUsingTec => EyeTrackingHost?.EngineType == EngineType.TEC;

        /// <summary>
        /// Unlike _initialized, this is recomputed from live host state on each read. It needs a
        /// host, an initialised eye-tracking host with an engine other than NONE, and a settings
        /// host. It is false after a successful constructor if the engine is NONE.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                if (_hostInstance == null)
                {
                    return false;
                }

                if (!_hostInstance.IsEyeTrackingHostInitialized)
                {
                    return false;
                }

                // The earlier check guarantees an initialised eye-tracking host, so it is
                // dereferenced here without ?.
                if (_hostInstance.EyeTrackingHost.EngineType == EngineType.NONE)
                {
                    return false;
                }

                if (_hostInstance.SettingsHost == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Like the settings properties after it, this reads through to the settings host and falls
        /// back to a fixed value while that host is null; writes are silently dropped in that case.
        /// </summary>
        public WindowsControlMode WindowsControlType
        {
            get { return SettingsHost?.WindowsControlType ?? WindowsControlMode.Invalid; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.WindowsControlType = value;
                }
            }
        }

        public DwellFeedbackType DwellFeedbackType
        {
            get { return SettingsHost?.DwellFeedbackType ?? DwellFeedbackType.Invalid; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.DwellFeedbackType = value;
                }
            }
        }

        public double FeedbackSize
        {
            // Falls back to DefaultFeedbackSize, 10, while no settings host exists.
            get { return SettingsHost?.FeedbackSize ?? DefaultFeedbackSize; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.FeedbackSize = value;
                }
            }
        }

        public System.Drawing.Color FeedbackColor
        {
            get { return SettingsHost?.FeedbackColor ?? System.Drawing.Color.White; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.FeedbackColor = value;
                }
            }
        }

        public InteractionMode InteractionMode
        {
            get { return SettingsHost?.InteractionMode ?? InteractionMode.Off; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.InteractionMode = value;
                }
            }
        }

        public StaticFeedbackType StaticFeedbackType
        {
            get { return SettingsHost?.StaticFeedbackType ?? StaticFeedbackType.Invisible; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.StaticFeedbackType = value;
                }
            }
        }

        public TimeSpan DwellTime
        {
            get { return SettingsHost?.DwellTime ?? DefaultDwellTime; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.DwellTime = value;
                }
            }
        }

        public ActivationMethod EyeTrackingActivationType
        {
            get { return SettingsHost?.ActivationMethod ?? ActivationMethod.Invalid; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.ActivationMethod = value;
                }
            }
        }

        public int MinBlinkDurationMs
        {
            // -1 is the fallback for each of the four duration settings while no settings host
            // exists.
            get { return SettingsHost?.MinBlinkDurationMs ?? -1; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.MinBlinkDurationMs = value;
                }
            }
        }

        public int MaxBlinkDurationMs
        {
            get { return SettingsHost?.MaxBlinkDurationMs ?? -1; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.MaxBlinkDurationMs = value;
                }
            }
        }

        public int ClickPressDurationMs
        {
            get { return SettingsHost?.ClickPressDurationMs ?? -1; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.ClickPressDurationMs = value;
                }
            }
        }

        public int ClickRepeatDurationMs
        {
            get { return SettingsHost?.ClickRepeatDurationMs ?? -1; }
            set
            {
                if (SettingsHost != null)
                {
                    SettingsHost.ClickRepeatDurationMs = value;
                }
            }
        }

        /// <summary>
        /// Delegates to the controller chosen in the constructor; it reads false, and writes are
        /// dropped, when that controller is null.
        /// </summary>
        public bool PreventReselection
        {
            get { return _preventReselectionController?.PreventReselection ?? false; }
            set
            {
                if (_preventReselectionController != null)
                {
                    _preventReselectionController.PreventReselection = value;
                }
            }
        }

        /// <summary>
        /// Both coordinates are updated from each gaze change before RawGazeData fires, so handlers
        /// reading these properties see the same point as the event args.
        /// </summary>
        public double CurrentXCoordinate { get; private set; }
        public double CurrentYCoordinate { get; private set; }

        /// <summary>
        /// An hwnd of 0 leaves _windowId null. The steps must run in this order: SettingsHost stays
        /// null until InitializeSettingsHost runs, and the EYEASSIST branch needs the unbound
        /// controller built by InitializeEyeTrackingHost. Any exception is written to the console
        /// and leaves _initialized false instead of propagating.
        /// </summary>
        internal RedBoxHostManager(SingleThreadedTaskQueue threadContext, int hwnd)
        {
            _logger = new RedBoxLogger();
            _threadContext = threadContext;
            if (hwnd != 0)
            {
                _windowId = hwnd.ToString();
            }
            else
            {
                _windowId = null;
            }

            // Both constants are passed to HostManager.Create.
            const string softwareId = "RedBox";
            const string licenseKey = @"TobiiCommunicator:LICENSE_KEY_PLACEHOLDER";

            try
            {
                // Single instance of the host manager, provide the recommended settings
                // First time initialization of host manager for TEC, the license key is also required to identify the program.
                HostManager.Create(softwareId, licenseKey, _logger);
                // A null singleton after Create is turned into an exception, so the catch below
                // handles it like any other initialisation failure.
                _hostInstance = HostManager.Instance;
                if (_hostInstance == null)
                {
                    throw new ArgumentNullException(nameof(HostManager));
                }

                _hostInstance.InitializeSettingsHost<SettingsHostFactory>();
                // Read back through SettingsHost, which is null unless initialisation set the
                // flag.
                var settingsHost = SettingsHost;
                if (settingsHost == null)
                {
                    throw new ArgumentNullException(nameof(ISettingsHost));
                }

                settingsHost.SetThreadContext(_threadContext);
                // Every handler below except the profile switch and the interaction mode change
                // funnels into EyeTrackingSettingChanged through OnSettingChanged.
                settingsHost.EyeTrackingProfileSwitched += OnEyeTrackingProfileSwitched;
                settingsHost.WindowsControlTypeChanged += OnWindowsControlTypeChanged;
                settingsHost.GlobalDwellTimeChanged += OnDwellTimeChanged;
                settingsHost.ActivationMethodChanged += OnActivationMethodChanged;
                settingsHost.ClickPressDurationChanged += OnClickPressDurationChanged;
                settingsHost.ClickRepeatDurationChanged += OnClickRepeatDurationChanged;
                settingsHost.DwellFeedbackTypeChanged += OnDwellFeedbackTypeChanged;
                settingsHost.FeedbackColorChanged += OnFeedbackColorChanged;
                settingsHost.FeedbackSizeChanged += OnFeedbackSizeChanged;
                settingsHost.MaxBlinkDurationChanged += OnMaxBlinkDurationChanged;
                settingsHost.MinBlinkDurationChanged += OnMinBlinkDurationChanged;
                settingsHost.StaticFeedbackTypeChanged += OnStaticFeedbackTypeChanged;
                settingsHost.InteractionModeChanged += OnInteractionModeChanged;

                // The applet host comes up before the eye-tracking host, and the track status
                // applet is fetched only if the applet host reports it is initialised.
                _hostInstance.InitializeAppletHost();
                _licenseProvider = new RedBoxLicenseProvider();
                _hostInstance.InitializeEyeTrackingHost(new UnboundRegionInteractionConfig(), _licenseProvider);
                var eyeTrackingHost = EyeTrackingHost;
                if (eyeTrackingHost == null)
                {
                    throw new ArgumentNullException(nameof(IEyeTrackingHost));
                }

                // With engine NONE no gaze, connection or eye-detection handlers are attached, so
                // RawGazeData, ConnectionStateChanged and TrackedEyeChanged are not raised from
                // those sources.
                if (eyeTrackingHost.EngineType != EngineType.NONE)
                {
                    eyeTrackingHost.CoordinateProvider.CoordinateChanged += OnCoordinatesChanged;
                    eyeTrackingHost.EyeTracker.IsConnectedChanged += OnIsConnectedChanged;
                    eyeTrackingHost.EyeTracker.IsDetectingEyesChanged += OnDetectingEyesChanged;
                }

                if (_hostInstance.IsAppletHostInitialized)
                {
                    // The as cast leaves the field null if the applet is missing or of another
                    // type, which TrackStatusWindowVisible handles.
                    _trackStatusApplet = HostManager.Instance.AppletHost.GetApplet(AppletType.TrackStatus) as ITrackStatusApplet;
                }

                // The calibration event is subscribed only if the host offers a calibration
                // object.
                if (eyeTrackingHost.Calibration != null)
                {
                    eyeTrackingHost.Calibration.CalibrationCompleted += OnCalibrationComplete;
                }

                // Both controllers receive the settings host and this manager.
                if (IsUsingTec)
                {
                    _preventReselectionController = new TecPreventReslectionController(settingsHost, this);
                }
                else
                {
                    _preventReselectionController = new EyeAssistPreventReselectionController(settingsHost, this);
                }

                // Forwarded as OnRemovePreventReselectionRegion with this manager as sender.
                _preventReselectionController.OnRemovePreventReselectionRegion += PreventReselectionRegionRemoved;

                // These casts require EYEASSIST to come with an EyeAssistSettingsHost and an
                // EyeXUnboundPropertiesController; any other type throws InvalidCastException,
                // which the catch below handles.
                if (eyeTrackingHost.EngineType == EngineType.EYEASSIST)
                {
                    var eyeXHost = ((EyeAssistSettingsHost) settingsHost).EyeXHost;

                    if (eyeXHost != null)
                    {
                        _eyeXScreenBoundsObserver = eyeXHost.States.CreateScreenBoundsObserver();
                        _eyeXScreenBoundsObserver.Changed += OnEyeXScreenBoundsObserverChanged;
                        _eyeXVirtualWindowsAgent = ((EyeXUnboundPropertiesController) UnboundPropertiesController).EyeXVirtualWindowsAgent;
                    }
                }
                else
                {
                    // Any other engine drops the hwnd id, so regions for it are added with a null
                    // window id.
                    _windowId = null;
                }
            }
            catch (Exception e)
            {
                // Returning here skips the final assignment, which keeps _initialized false.
                Console.WriteLine(@"Error initializing host manager. Error was:" + e);
                return;
            }

            _initialized = true;
        }

        /// <summary>
        /// Disposes the shared HostManager singleton, but only if construction completed; Destroy
        /// is a separate call that releases only the EyeX observer and agent.
        /// </summary>
        public void DestroyHostManager()
        {
            if (_initialized)
            {
                HostManager.Instance.Dispose();
            }
        }

        /// <summary>
        /// Each field is nulled after disposal, so a second call finds nothing left to release.
        /// </summary>
        public void Destroy()
        {
            if (_eyeXScreenBoundsObserver != null)
            {
                _eyeXScreenBoundsObserver.Changed -= OnEyeXScreenBoundsObserverChanged;
                _eyeXScreenBoundsObserver.Dispose();
                _eyeXScreenBoundsObserver = null;
            }

            _eyeXVirtualWindowsAgent?.Dispose();
            _eyeXVirtualWindowsAgent = null;
        }

        /// <summary>
        /// Stores the bounds for future virtual windows and applies them to the current window, if
        /// one exists.
        /// </summary>
        private void OnEyeXScreenBoundsObserverChanged(object sender, Interaction.EngineStateValue<Interaction.Rectangle> engineStateValue)
        {
            _eyeXScreenBounds = engineStateValue.Value;
            _eyeXVirtualWindow?.SetBounds(_eyeXScreenBounds);
        }

        /// <summary>
        /// The sender is the region that fired; RegisterInteractionRegion subscribes this handler
        /// only to InternalInteractionRegion instances, which the cast relies on.
        /// </summary>
        private void OnRegionActivated(object sender, EventArgs e)
        {
            InteractionRegionActivated?.Invoke(this, new InteractionRegionEventArgs
                                                     {
                                                         InteractionRegion = (InternalInteractionRegion) sender
                                                     });
        }

        /// <summary>
        /// Returns null before initialisation or while the applet host is down, and callers treat
        /// null as no Windows control.
        /// </summary>
        private IApplet GetWindowsControl()
        {
            if (!_initialized)
            {
                return null;
            }

            if (!HostManager.Instance.IsAppletHostInitialized)
            {
                return null;
            }

            return HostManager.Instance.AppletHost.GetApplet(AppletType.WindowsControl);
        }

        /// <summary>
        /// For example, a change to (640, 360) stores both coordinates and then raises RawGazeData
        /// with the same pair.
        /// </summary>
        private void OnCoordinatesChanged(object sender, CoordinateChangedEventArgs e)
        {
            var rawGazePoint = new RawGazePointEventArgs(e.X, e.Y);
            CurrentXCoordinate = e.X;
            CurrentYCoordinate = e.Y;
            RawGazeData?.Invoke(this, rawGazePoint);
        }

        private void OnEyeTrackingProfileSwitched(object sender, EyeTrackingProfileEventArgs e)
        {
            EyeTrackingProfileSwitched?.Invoke(this, e);
        }

        /// <summary>
        /// Single point where the per-setting handlers below become one EyeTrackingSettingChanged
        /// event tagged with the setting that changed.
        /// </summary>
        private void OnSettingChanged(EyeTrackingSetting setting)
        {
            EyeTrackingSettingChanged?.Invoke(this, new EyeTrackingSettingChangedEventArgs(setting));
        }

        private void OnWindowsControlTypeChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<WindowsControlMode> e)
        {
            OnSettingChanged(EyeTrackingSetting.WindowsControlType);
        }

        private void OnDwellTimeChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<TimeSpan> e)
        {
            OnSettingChanged(EyeTrackingSetting.DwellTime);
        }

        private void OnStaticFeedbackTypeChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<StaticFeedbackType> e)
        {
            OnSettingChanged(EyeTrackingSetting.StaticFeedbackType);
        }

        private void OnMinBlinkDurationChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int> e)
        {
            OnSettingChanged(EyeTrackingSetting.MinBlinkDuration);
        }

        private void OnMaxBlinkDurationChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int> e)
        {
            OnSettingChanged(EyeTrackingSetting.MaxBlinkDuration);
        }

        private void OnFeedbackSizeChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<double> e)
        {
            OnSettingChanged(EyeTrackingSetting.FeedbackSize);
        }

        private void OnFeedbackColorChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<System.Windows.Media.Color> e)
        {
            OnSettingChanged(EyeTrackingSetting.FeedbackColor);
        }

        private void OnDwellFeedbackTypeChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<DwellFeedbackType> e)
        {
            OnSettingChanged(EyeTrackingSetting.DwellFeedbackType);
        }

        private void OnClickRepeatDurationChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int> e)
        {
            OnSettingChanged(EyeTrackingSetting.ClickRepeatDuration);
        }

        private void OnClickPressDurationChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int> e)
        {
            OnSettingChanged(EyeTrackingSetting.ClickPressDuration);
        }

        private void OnActivationMethodChanged(object sender, ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<ActivationMethod> e)
        {
            OnSettingChanged(EyeTrackingSetting.ActivationMethod);
        }

        private void OnCalibrationComplete(object sender, EventArgs e)
        {
            CalibrationFinished?.Invoke(this, EventArgs.Empty);
        }

        private void OnInteractionModeChanged(object sender, InteractionMode mode)
        {
            InteractionModeChanged?.Invoke(this, mode);
        }

        private void PreventReselectionRegionRemoved(object sender, InteractionRegionEventArgs e)
        {
            OnRemovePreventReselectionRegion?.Invoke(this, e);
        }

        private void OnIsConnectedChanged(object sender, IsConnectedChangedEventArgs e)
        {
            ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnDetectingEyesChanged(object sender, IsDetectingEyesChangedEventArgs e)
        {
            // The tracker only reports detecting eyes or not, so this maps to Any or None and
            // never to a single eye.
            TrackedEyeChanged?.Invoke(this, new EyeChangedEventArgs(e.IsDetectingEyes ? TrackedEye.Any : TrackedEye.None));
        }

        public void Calibrate()
        {
            if (!_initialized)
            {
                return;
            }

            // A host without calibration does nothing here.
            EyeTrackingHost?.Calibration?.Calibrate();
        }

        /// <summary>
        /// Does nothing before initialisation, while the applet host is down, or when no settings
        /// applet exists.
        /// </summary>
        public void OpenSettingsApplication()
        {
            if (!_initialized || !HostManager.Instance.IsAppletHostInitialized)
            {
                return;
            }

            HostManager.Instance.AppletHost.GetApplet(AppletType.Settings)?.Launch();
        }

        /// <summary>
        /// Reads false when the applet is missing; writes are ignored in that case.
        /// </summary>
        public bool TrackStatusWindowVisible
        {
            get { return _trackStatusApplet != null && _trackStatusApplet.IsRunning; }
            set
            {
                if (value)
                {
                    _trackStatusApplet?.Launch();
                }
                else
                {
                    _trackStatusApplet?.Shutdown();
                }
            }
        }

        /// <summary>
        /// Acts only when the requested state differs from the current one. With an EyeX agent,
        /// enabling creates a free-floating virtual window named by a new GUID and sized to the
        /// last screen bounds, then uses its id as the window id. Disabling deletes that window by
        /// name and tells the unbound controller that the old id is gone. Without the agent, only
        /// the flag changes.
        /// </summary>
        public void EnableInteraction(bool enable)
        {
            if (!_initialized)
            {
                return;
            }

            if (_interactionEnabled != enable)
            {
                _interactionEnabled = enable;

                if (_eyeXVirtualWindowsAgent != null)
                {
                    if (_interactionEnabled)
                    {
                        // An hwnd-based id is kept, so a virtual window is created only when no
                        // window id exists yet.
                        if (_windowId == null)
                        {
                            _eyeXVirtualWindowName = Guid.NewGuid().ToString("D");
                            // .Result blocks the calling thread until the agent has created the
                            // window.
                            _eyeXVirtualWindow = _eyeXVirtualWindowsAgent.CreateFreeFloatingVirtualWindowAsync(_eyeXVirtualWindowName, _eyeXScreenBounds, false).Result;
                            _windowId = _eyeXVirtualWindow.Id;
                        }
                    }
                    else
                    {
                        if (_eyeXVirtualWindow != null)
                        {
                            // The id is copied first because _windowId is cleared before
                            // WindowDestroyed receives it.
                            var windowId = _windowId;
                            _eyeXVirtualWindowsAgent.DeleteVirtualWindow(_eyeXVirtualWindowName);
                            _eyeXVirtualWindow = null;
                            _windowId = null;
                            UnboundPropertiesController.WindowDestroyed(windowId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null before initialisation. With no unbound controller (engine NONE), it returns
        /// a region that is not registered anywhere. Otherwise it registers the interactor, gaze
        /// callback and activation callback under the region's identifier, and optionally a dwell
        /// time and always-interactive mode.
        /// </summary>
        public InternalInteractionRegion RegisterInteractionRegion(RegionIdentifier regionId, Rect rect, bool isAlwaysInteractable, int dwellTimeMilliSeconds)
        {
            if (!_initialized)
            {
                return null;
            }

            var unboundPropertiesController = UnboundPropertiesController;
            if (unboundPropertiesController == null)
            {
                return new InternalInteractionRegion(regionId, rect);
            }
            var result = new InternalInteractionRegion(regionId, rect);
            // Later calls use the identifier held by the new region, not the argument, and the
            // other region methods also pass region.RegionIdentifier.
            regionId = result.RegionIdentifier;
            // The region is bound to whatever _windowId holds at this moment, so regions added
            // after EnableInteraction(true) get the virtual window id.
            unboundPropertiesController.AddInteractor(rect, regionId, _windowId);
            unboundPropertiesController.AddHasGazeCallback(regionId, result.HasGaze);
            unboundPropertiesController.AddActivationCallback(regionId, result.Activated);
            // A dwell time of zero or less skips SetDwellTime: 0 sets nothing here, while 800 sets
            // 800 ms for this region.
            if (dwellTimeMilliSeconds > 0)
            {
                unboundPropertiesController.SetDwellTime(regionId, dwellTimeMilliSeconds);
            }
            if (isAlwaysInteractable)
            {
                unboundPropertiesController.SetIsAlwaysInteractive(regionId, true);
            }

            // OnRegionActivated re-raises each activation as InteractionRegionActivated.
            result.OnActivated += OnRegionActivated;

            return result;
        }

        /// <summary>
        /// Removes the activation callback and the interactor when a controller exists;
        /// InteractionRegionRemoved fires either way once construction has succeeded.
        /// </summary>
        public void ClearRegion(InternalInteractionRegion internalInteractionRegion)
        {
            if (!_initialized)
            {
                return;
            }

            var unboundPropertiesController = UnboundPropertiesController;

            if (unboundPropertiesController != null)
            {
                unboundPropertiesController.RemoveActivationCallback(internalInteractionRegion.RegionIdentifier, internalInteractionRegion.Activated);
                unboundPropertiesController.RemoveInteractor(internalInteractionRegion.RegionIdentifier);
            }

            InteractionRegionRemoved?.Invoke(this, new InteractionRegionEventArgs { InteractionRegion = internalInteractionRegion });
        }

        /// <summary>
        /// A pause region is marked always interactive; UnregisterPauseRegion clears the same flag.
        /// </summary>
        public void RegisterPauseRegion(InternalInteractionRegion internalInteractionRegion)
        {
            if (!_initialized)
            {
                return;
            }

            UnboundPropertiesController?.SetIsAlwaysInteractive(internalInteractionRegion.RegionIdentifier, true);
        }

        public void UnregisterPauseRegion(InternalInteractionRegion internalInteractionRegion)
        {
            if (!_initialized)
            {
                return;
            }

            UnboundPropertiesController?.SetIsAlwaysInteractive(internalInteractionRegion.RegionIdentifier, false);
        }

        /// <summary>
        /// Unlike the neighbouring region methods, this has no _initialized check and needs only
        /// the unbound controller.
        /// </summary>
        public void SetDwellTime(InternalInteractionRegion region, int dwellTime)
        {
            UnboundPropertiesController?.SetDwellTime(region.RegionIdentifier, dwellTime);
        }

        /// <summary>
        /// Adds only the activation callback; the interactor and gaze callback registered earlier
        /// are left as they are.
        /// </summary>
        public void EnableRegion(InternalInteractionRegion region)
        {
            if (!_initialized)
            {
                return;
            }

            UnboundPropertiesController?.AddActivationCallback(region.RegionIdentifier, region.Activated);
        }

        /// <summary>
        /// Removes only the activation callback, leaving the interactor and gaze callback
        /// registered.
        /// </summary>
        public void DisableRegion(InternalInteractionRegion region)
        {
            if (!_initialized)
            {
                return;
            }

            UnboundPropertiesController?.RemoveActivationCallback(region.RegionIdentifier, region.Activated);
        }

        /// <summary>
        /// Launches the applet directly on the calling thread.
        /// </summary>
        public void EnableWindowsControl()
        {
            if (!_initialized)
            {
                return;
            }

            GetWindowsControl()?.Launch();
        }

        /// <summary>
        /// Unlike EnableWindowsControl, the shutdown is queued onto _threadContext instead of
        /// running on the caller's thread.
        /// </summary>
        public void DisableWindowsControl()
        {
            if (!_initialized)
            {
                return;
            }

            _threadContext.Run(() =>
            {
                DoDisableWindowsControl();
            });
        }

        public bool IsWindowsControlEnabled()
        {
            if (!_initialized)
            {
                return false;
            }

            var windowsControl = GetWindowsControl();
            return windowsControl != null && windowsControl.IsRunning;
        }

        /// <summary>
        /// Flips the applet between running and shut down on the calling thread, and does nothing
        /// when there is no applet.
        /// </summary>
        public void ToggleWindowsControl()
        {
            if (!_initialized)
            {
                return;
            }

            var windowsControl = GetWindowsControl();
            if (windowsControl == null)
            {
                return;
            }

            if (windowsControl.IsRunning)
            {
                windowsControl.Shutdown();
            }
            else
            {
                windowsControl.Launch();
            }
        }

        /// <summary>
        /// Runs from the queue and checks _initialized again at the moment it executes.
        /// </summary>
        private void DoDisableWindowsControl()
        {
            if (!_initialized)
            {
                return;
            }

            if (GetWindowsControl() != null)
            {
                GetWindowsControl().Shutdown();
            }
        }

        /// <summary>
        /// False when no settings host exists.
        /// </summary>
        public bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlType)
        {
            return SettingsHost?.IsWindowsControlTypeSupported(windowsControlType) == true;
        }

        /// <summary>
        /// Only the EYEASSIST engine reports that blink activation is unsupported; with no
        /// eye-tracking host at all, the answer is true.
        /// </summary>
        public bool IsBlinkActivationSupported()
        {
            var etHost = EyeTrackingHost;
            if (etHost == null)
            {
                return true;
            }
            return (etHost.EngineType != EngineType.EYEASSIST);
        }

        /// <summary>
        /// After a successful constructor the settings host has been verified non-null, so this and
        /// the profile methods below use it without ?.
        /// </summary>
        public void AddEyeTrackingProfile(string profileName, string basedOn)
        {
            if (!_initialized)
            {
                return;
            }

            SettingsHost.AddProfile(profileName, basedOn);
        }

        public void RemoveProfile(string profileName)
        {
            if (!_initialized)
            {
                return;
            }

            SettingsHost.RemoveProfile(profileName);
        }

        /// <summary>
        /// Same as AddEyeTrackingProfile, but with a null base profile.
        /// </summary>
        public void AddProfile(string profileName)
        {
            if (!_initialized)
            {
                return;
            }

            SettingsHost.AddProfile(profileName, null);
        }

        public void SwitchProfile(string profileName)
        {
            if (!_initialized)
            {
                return;
            }

            SettingsHost.SwitchProfile(profileName);
        }

        /// <summary>
        /// Returns an empty string before initialisation.
        /// </summary>
        public string GetCurrentEyeTrackingProfile()
        {
            if (!_initialized)
            {
                return "";
            }

            return SettingsHost.GetCurrentEyeTrackingProfile();
        }

        /// <summary>
        /// Returns a new empty list before initialisation.
        /// </summary>
        public IList<string> GetEyeTrackingProfiles()
        {
            if (!_initialized)
            {
                return new List<string>(0);
            }

            return SettingsHost.GetEyeTrackingProfiles();
        }
    }
}
