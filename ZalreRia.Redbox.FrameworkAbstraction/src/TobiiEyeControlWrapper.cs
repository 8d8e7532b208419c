/*
 * Exposes eye-tracking control through IEyeControlWrapper by forwarding settings, profiles,
 * calibration and gaze interaction regions to a lazily created RedBoxHostManager. Most reads go
 * through _hostThread.RunNow and wait on its Result, while writes and actions are handed to
 * _hostThread.Run, so the host manager is driven from one STA worker thread. That thread
 * subscribes to host manager events in its init callback, pumps Win32 messages while idle, and
 * clears regions and unsubscribes in its finalize callback. Host manager events are relayed as
 * this class's public events. When the host manager cannot be created, every member returns a
 * neutral default or does nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Linq;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using ZalreRia.Redbox.FrameworkAbstraction.EyeTrackingExtensions;
using ZalreRia.Redbox.FrameworkAbstraction.Utilities;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    public class TobiiEyeControlWrapper : IEyeControlWrapper
    {
        #region Private members

        /// <summary>
        /// Passed as the dwell time when a region has no dwell time of its own.
        /// </summary>
        private const int NoCustomDwellTime = -1;

        /// <summary>
        /// Window handle handed to RedBoxHostManager when it is created.
        /// </summary>
        private int _hwnd;
        /// <summary>
        /// Profile that was active before the first temporary calibration; OnCalibrationCompleted
        /// switches back to it.
        /// </summary>
        private string _currentUserProfileName = string.Empty;
        /// <summary>
        /// Name of the GUID-named calibration profile; empty or null means none exists yet, so the
        /// next temporary calibration creates one.
        /// </summary>
        private string _temporaryProfileName = string.Empty;

        /// <summary>
        /// Worker queue whose STA thread runs the init, idle and finalize callbacks and all work
        /// passed to Run and RunNow.
        /// </summary>
        private readonly SingleThreadedTaskQueue _hostThread;
        private readonly AutoResetEvent _syncEvent;
        /// <summary>
        /// Regions currently registered with the host manager. The event relays lock on this list
        /// and ignore any region no longer in it.
        /// </summary>
        private readonly List<InternalInteractionRegion> _interactionRegions;
        /// <summary>
        /// Region names whose regions are registered as pause regions, including names whose
        /// regions have not been registered yet.
        /// </summary>
        private readonly List<string> _pauseRegions;
        /// <summary>
        /// Set only when SuppressWindowsControl turned windows control off, so un-suppressing and
        /// finalize turn it back on only in that case.
        /// </summary>
        private bool _hasSuppressedWindowsControl;
        /// <summary>
        /// Cached result of IsOnIs4Tracker, refreshed at init and on each connection state change.
        /// </summary>
        private bool _isIs4Tracker;
        /// <summary>
        /// Last windows control mode seen. The profile-switch and setting-change handlers compare
        /// the current mode against it to decide whether OnWindowsControlModeChanged fires.
        /// </summary>
        private WindowsControlMode _windowsControlMode;
        private RedBoxHostManager _hostManager;
        /// <summary>
        /// Set after one failed creation, so later HostManager reads return null without trying
        /// again.
        /// </summary>
        private bool _skipHostManagerLoad;

        /// <summary>
        /// Constructor
        /// </summary>
        public TobiiEyeControlWrapper(int hwnd)
        {
            _hwnd = hwnd;

            _interactionRegions = new List<InternalInteractionRegion>();
            _pauseRegions = new List<string>();

            _syncEvent = new AutoResetEvent(false);

            _hostThread = new SingleThreadedTaskQueue(
                    "TobiiEyeControlWrapperHostThread",
                    OnHostThreadInit,
                    OnHostThreadFinalize,
                    OnHostThreadIdle,
                    10,
                    ApartmentState.STA);

            // The constructor blocks until OnHostThreadInit signals _syncEvent, so every exit from
            // that method must call Set or construction fails with an exception after one minute.
            // The queue starts its thread in its own constructor, which is why the event is
            // created before it; init runs on that thread and so always finds the field assigned
            // when it calls Set.
            if (!_syncEvent.WaitOne(TimeSpan.FromMinutes(1)))
                throw new Exception("Failed to initialize the TobiiEyeControlWrapper");
        }
        #endregion
        /// <summary>
        /// Destroy
        /// </summary>
        public void Destroy()
        {
            // The queue is disposed before the host manager is destroyed. The field is read
            // directly, so this never attempts a first creation.
            _hostThread.Dispose();
            _hostManager?.DestroyHostManager();
        }

        /// <summary>
        /// Deferred instantiation of HostManager until it is actually needed.
        /// </summary>
        private RedBoxHostManager HostManager
        {
            // Creates the host manager on first read. If the constructor throws, the error goes to
            // the console and null is returned from then on, which every caller treats as having
            // no eye tracker.
            get
            {
                if (_hostManager == null && !_skipHostManagerLoad)
                {
                    try
                    {
                        _hostManager = new RedBoxHostManager(_hostThread, _hwnd);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Failed to instantiate host manager, so assuming no eye tracking hardware. Error was: " + e);
                        //Don't try to instantiate again
                        _skipHostManagerLoad = true;
                    }
                }
                return _hostManager;
            }
        }

        #region IEyeControlWrapper properties

        public event EventHandler<RegionEventArgs> OnInteractionRegionActivate;
        public event EventHandler<RegionEventArgs> OnInteractionRegionEnter;
        public event EventHandler<RegionEventArgs> OnInteractionRegionLeave;
        public event EventHandler<EyeChangedEventArgs> OnTrackedEyeChanged;
        public event EventHandler<EyeTrackingSettingChangedEventArgs> OnEyeTrackingSettingsChanged;
        public event EventHandler<bool> OnEyeTrackerConnectionStateChanged;
        public event EventHandler<int> OnRemovePreventReselectionRegion;
        public event EventHandler<bool> OnInteractionModeChanged;
        public event NotifyHandler OnUserProfileSwitched;
        public event NotifyHandler OnWindowsControlModeChanged;

        /// <summary>
        /// Reads the field rather than HostManager, so it never triggers creation and does not go
        /// through the host thread; it gives 0 until the manager exists.
        /// </summary>
        public double CurrentXCoordinate
        {
            get
            {
                if(_hostManager == null)
                    return 0;
                return _hostManager.CurrentXCoordinate;
            }
        }

        public double CurrentYCoordinate
        {
            get
            {
                if (_hostManager == null)
                    return 0;
                return _hostManager.CurrentYCoordinate;
            }
        }

        public bool IsInitialized
        {
            get
            {
                if (HostManager == null)
                    return false;

                // RunNow runs the lambda on the host thread, and Result makes the caller wait for
                // the value.
                return _hostThread.RunNow(() => HostManager.IsInitialized).Result;
            }
        }

        public bool IsEyeTrackerConnected
        {
            get
            {
                if (HostManager == null)
                    return false;

                return _hostThread.RunNow(() => HostManager.IsConnected).Result;
            }
        }

        /// <summary>
        /// Returns the cached flag without going to the host thread.
        /// </summary>
        public bool IsTrackerIs4 => _isIs4Tracker;

        public bool HasDefaultCalibration
        {
            get
            {
                if (HostManager == null)
                    return false;

                return _hostThread.RunNow(() => HostManager.HasDefaultCalibration).Result;
            }
        }

        public int DwellTimeInMilliSeconds
        {
            get
            {
                if (HostManager == null)
                    return 0;

                // The int cast truncates fractional milliseconds; a dwell time of 1500.7 ms reads
                // as 1500.
                return _hostThread.RunNow(() => (int)HostManager.DwellTime.TotalMilliseconds).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                // Setters pass the work to Run without reading any result.
                _hostThread.Run(() => HostManager.DwellTime = TimeSpan.FromMilliseconds(value));
            }
        }

        public int MaxBlinkTime
        {
            get
            {
                if (HostManager == null)
                    return 0;

                return _hostThread.RunNow(() => HostManager.MaxBlinkDurationMs).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.MaxBlinkDurationMs = value);
            }
        }

        public int MinBlinkTime
        {
            get
            {
                if (HostManager == null)
                    return 0;

                return _hostThread.RunNow(() => HostManager.MinBlinkDurationMs).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.MinBlinkDurationMs = value);
            }
        }

        public int SwitchRepeatDuration
        {
            get
            {
                if (HostManager == null)
                    return 0;

                return _hostThread.RunNow(() => HostManager.ClickRepeatDurationMs).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.ClickRepeatDurationMs = value);
            }
        }

        public int SwitchPressDuration
        {
            get
            {
                if (HostManager == null)
                    return 0;

                return _hostThread.RunNow(() => HostManager.ClickPressDurationMs).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.ClickPressDurationMs = value);
            }
        }

        public int FeedbackColorArgb
        {
            get
            {
                if (HostManager == null)
                    return 0;

                // ToArgb packs alpha, red, green and blue into one int, so opaque blue
                // (0xFF0000FF) round-trips as -16776961 through the setter's Color.FromArgb.
                return _hostThread.RunNow(() => HostManager.FeedbackColor.ToArgb()).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.FeedbackColor = Color.FromArgb(value));
            }
        }

        public double FeedbackRadius
        {
            get
            {
                if (HostManager == null)
                    return 0;

                // The host manager stores a size and this property exposes half of it; a radius of
                // 15 set below is stored as FeedbackSize 30.
                return _hostThread.RunNow(() => HostManager.FeedbackSize / 2).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.FeedbackSize = value * 2);
            }
        }

        public InteractionMode InteractionMode
        {
            get
            {
                // With no host manager, the enum properties report Off or Invalid instead of a
                // real setting.
                if (HostManager == null)
                    return InteractionMode.Off;

                return _hostThread.RunNow(() => HostManager.InteractionMode).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.InteractionMode = value);
            }
        }

        public ActivationMethod ActivationMethod
        {
            get
            {
                if (HostManager == null)
                    return ActivationMethod.Invalid;

                return _hostThread.RunNow(() => HostManager.EyeTrackingActivationType).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.EyeTrackingActivationType = value);
            }
        }

        public DwellFeedbackType DwellFeedbackType
        {
            get
            {
                if (HostManager == null)
                    return DwellFeedbackType.Invalid;

                return _hostThread.RunNow(() => HostManager.DwellFeedbackType).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.DwellFeedbackType = value);
            }
        }

        public StaticFeedbackType StaticFeedbackType
        {
            get
            {
                if (HostManager == null)
                    return StaticFeedbackType.Invalid;

                return _hostThread.RunNow(() => HostManager.StaticFeedbackType).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.StaticFeedbackType = value);
            }
        }

        public WindowsControlMode WindowsControlMode
        {
            get
            {
                if (HostManager == null)
                    return WindowsControlMode.Invalid;

                return _hostThread.RunNow(() => HostManager.WindowsControlType).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => HostManager.WindowsControlType = value);
            }
        }

        public bool TrackStatusWindowVisible
        {
            get
            {
                if (HostManager == null)
                    return false;

                return _hostThread.RunNow(() => HostManager.TrackStatusWindowVisible).Result;
            }
            set
            {
                if (HostManager == null)
                    return;

                _hostThread.Run(() => { HostManager.TrackStatusWindowVisible = value; });
            }
        }

        #endregion

        #region IEyeControlWrapper methods

        public void DoCalibration()
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() => HostManager.Calibrate());
        }

        public void SetCurrentUserProfile(string profileName)
        {
            if (HostManager == null)
                return;

            // Unlike the other members, this calls SwitchProfile directly on the calling thread
            // instead of through the host thread queue.
            HostManager.SwitchProfile(profileName);
        }

        public void CreateUserProfile(string profileName)
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() => HostManager.AddProfile(profileName));
        }

        public void CreateUserProfile(string profileName, string temporaryProfileName)
        {
        }

        public void CreateUserProfile(string profileName, string temporaryProfileName, ActivationMethod activationMethod)
        {
        }

        public string GetCurrentUserProfileName()
        {
            if (HostManager == null)
                return "";

            return _hostThread.RunNow(() => HostManager.GetCurrentEyeTrackingProfile()).Result;
        }

        public string[] GetUserProfileNames()
        {
            if (HostManager == null)
                return new string[]{};

            // Copies the host manager's profile collection into a new array on the host thread,
            // keeping the enumeration order.
            return _hostThread.RunNow(() => {
                var profileNames = HostManager.GetEyeTrackingProfiles();
                var names = new string[profileNames.Count];
                int i = 0;
                foreach (var name in profileNames)
                {
                    names[i] = name;
                    i++;
                }
                return names;
            }).Result;
        }

        public void EnableWindowsControl()
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() => HostManager.EnableWindowsControl());
        }

        public void DisableWindowsControl()
        {
            if (HostManager == null)
                return;

             _hostThread.Run(() => HostManager.DisableWindowsControl());
        }

        public bool IsWindowsControlEnabled()
        {
            if (HostManager == null)
                return false;

            return _hostThread.RunNow(() => HostManager.WindowsControlIsEnabled).Result;
        }

        public void ToggleWindowsControl()
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() => HostManager.ToggleWindowsControl());
        }

        /// <summary>
        /// Suppressing turns windows control off only if it is currently enabled, and marks that
        /// this wrapper did it. Un-suppressing re-enables it only when that mark is set, so control
        /// the user had already turned off stays off. A second suppress while control is already
        /// disabled changes nothing.
        /// </summary>
        public void SuppressWindowsControl(bool suppress)
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() =>
            {
                if (suppress && HostManager.WindowsControlIsEnabled)
                {
                    HostManager.DisableWindowsControl();
                    _hasSuppressedWindowsControl = true;
                }
                else if ((!suppress) && _hasSuppressedWindowsControl)
                {
                    HostManager.EnableWindowsControl();
                    _hasSuppressedWindowsControl = false;
                }
            });
        }

        public void ClearAllInteractionRegions()
        {
            if (HostManager == null)
                return;

            // Each tracked region is cleared in the host manager before the list is emptied, and
            // interaction is then switched off until a region is registered again.
            _hostThread.Run(() =>
            {
                foreach (var interactionRegion in _interactionRegions)
                    HostManager.ClearRegion(interactionRegion);

                _interactionRegions.Clear();

                HostManager.EnableInteraction(false);
            });
        }

        public void SetInteractionRegions(List<InteractionRegion> regions)
        {
            if (HostManager == null)
                return;

            // Snapshot taken on the calling thread, so later changes to the caller's list do not
            // affect the queued work.
            var localCopy = new List<InteractionRegion>();
            localCopy.AddRange(regions);

            var funcName = "SetInteractionRegions(): ";

            log($"{funcName}entered with {localCopy.Count} regions");

            // Inside the queued work, the clear and then each registration go through their own
            // Run calls, in that order, so the new regions replace the old set.
            _hostThread.Run(() =>
            {
                ClearAllInteractionRegions();

                log($"{funcName}about to set {localCopy.Count} regions");

                foreach (var interactionRegion in localCopy)
                    this.RegisterInteractionRegion(interactionRegion);

                log($"{funcName}finished with {_interactionRegions.Count} interaction regions.");
            });
        }

        //This overload uses default dwell time i.e. -1
        public void RegisterInteractionRegion(InteractionRegion region)
        {
            // Passes NoCustomDwellTime (-1) as the dwell time.
            if (HostManager == null)
                return;

            this.RegisterInteractionRegion(region, NoCustomDwellTime);
        }

        public void RegisterInteractionRegion(InteractionRegion region, long dwellTimeMilliSeconds)
        {
            if (HostManager == null)
                return;

            // Regions with zero or negative width or height are dropped without logging or
            // registering anything.
            if (region.Rect.Width <= 0 || region.Rect.Height <= 0)
            {
                return;
            }

            log($"Register interaction region: {region.Rect.X}, {region.Rect.Y} - {region.Rect.Width} by {region.Rect.Height}, dwell time is {dwellTimeMilliSeconds}");

            _hostThread.Run(() =>
            {
                // Interaction is enabled each time a region is registered, which reverses the
                // disable done by ClearAllInteractionRegions.
                HostManager.EnableInteraction(true);
 
                RegionIdentifier identifier = new RegionIdentifier
                {
                    Id = region.Id,
                    Name = region.Name
                };

                // The region is registered as a pause region when its name was already passed to
                // RegisterPauseRegion. The long dwell time is cast to int.
                var interactionRegion = HostManager.RegisterInteractionRegion(identifier, region.Rect.ToWRect(), _pauseRegions.Contains(identifier.Name), (int)dwellTimeMilliSeconds);

                // All three gaze events are relayed through handlers that check the region is
                // still in _interactionRegions.
                interactionRegion.OnActivated += OnScreenBoundInteractionRegionActivate;
                interactionRegion.OnGazeEnter += OnScreenBoundInteractionRegionFocusEnter;
                interactionRegion.OnGazeLeave += OnScreenBoundInteractionRegionFocusLeave;

                // Adding the region here is what lets the event relays accept its events.
                _interactionRegions.Add(interactionRegion);
            });
        }

        public void RegisterPauseRegion(string name)
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() =>
            {
                // Duplicate names are ignored, so a name is registered at most once.
                if (_pauseRegions.Contains(name))
                    return;

                _pauseRegions.Add(name);

                // Already registered regions with this exact name, compared ordinally, become
                // pause regions now. Regions registered later pick up the name in
                // RegisterInteractionRegion.
                foreach (var interactionRegion in _interactionRegions)
                {
                    if (interactionRegion.RegionIdentifier.Name.Equals(name, StringComparison.Ordinal))
                        HostManager.RegisterPauseRegion(interactionRegion);
                }
            });
        }

        public void ClearAllPauseRegions()
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() =>
            {
                // Only regions whose names are in the pause list are unregistered, and the list is
                // emptied afterwards so later registrations are no longer paused.
                foreach (var interactionRegion in _interactionRegions)
                {
                    if (_pauseRegions.Contains(interactionRegion.RegionIdentifier.Name))
                        HostManager.UnregisterPauseRegion(interactionRegion);
                }

                _pauseRegions.Clear();
            });
        }

        public bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlType)
        {
            if (HostManager == null)
                return false;

            return _hostThread.RunNow(() => HostManager.IsWindowsControlTypeSupported(windowsControlType)).Result;
        }

        public void SetPreventReselection(bool preventReselection)
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() => HostManager.PreventReselection = preventReselection);
        }

        public void UpdateInteractionRegionDwellTime(int dwellTime)
        {
            if (HostManager == null)
                return;

            // Only regions registered at this moment get the new dwell time; regions registered
            // afterwards use the dwell time passed at registration.
            _hostThread.Run(() =>
            {
                foreach (var interactionRegion in _interactionRegions)
                    HostManager.SetDwellTime(interactionRegion, dwellTime);
            });
        }

        public bool ShowPreventReselectionRegion()
        {
            if (HostManager == null)
                return false;

            // True only when prevent reselection is on and the activation method is Dwell;
            // ActivationMethod is read through its own property.
            return _hostThread.RunNow(() => HostManager.PreventReselection && ActivationMethod == ActivationMethod.Dwell).Result;
        }

        public void DoCalibrationAndSaveResultIntoTemporaryFile()
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() =>
            {
                // On the first call the current profile is remembered and a new profile with a
                // GUID name is created. Later calls reuse that profile and keep the first
                // remembered name until RemoveTemporaryCalibrationProfile resets it.
                if (string.IsNullOrEmpty(_temporaryProfileName))
                {
                    _currentUserProfileName = GetCurrentUserProfileName();

                    _temporaryProfileName = Guid.NewGuid().ToString();

                    HostManager.AddProfile(_temporaryProfileName);
                }

                HostManager.SwitchProfile(_temporaryProfileName);

                // OnCalibrationCompleted removes this subscription itself, so each calibration
                // started here switches back to the remembered profile once.
                HostManager.CalibrationFinished += OnCalibrationCompleted;

                HostManager.Calibrate();
            });
        }

        public void RemoveTemporaryCalibrationProfile()
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() =>
            {
                // The profile is removed only if the host manager still lists it. The name is then
                // set to null either way, so the next temporary calibration creates a fresh
                // profile.
                if (IsUserProfileExist(_temporaryProfileName))
                    HostManager.RemoveProfile(_temporaryProfileName);

                _temporaryProfileName = null;
            });
        }
        
        public bool IsBlinkActivationSupported()
        {
            if (HostManager == null)
                return false;

            return _hostThread.RunNow(() => HostManager.IsBlinkActivationSupported()).Result;
        }

        public void OpenSettingsApplication()
        {
            if (HostManager == null)
                return;

            _hostThread.Run(() => HostManager.OpenSettingsApplication());
        }

        private void OnScreenBoundInteractionRegionActivate(object sender, EventArgs eventArgs)
        {
            // The sender is cast as the region object registered in RegisterInteractionRegion.
            var region = (InternalInteractionRegion)sender;

            lock (_interactionRegions)
            {
                // Events from regions removed by ClearAllInteractionRegions are dropped here, so
                // subscribers only see regions in the current set.
                if (!_interactionRegions.Contains(region))
                    return;

                // The handler is copied to a local before the null check, so the check and the
                // call use the same delegate.
                var oirs = OnInteractionRegionActivate;
                if (oirs == null)
                    return;
                oirs(this, new RegionEventArgs(region.RegionIdentifier.Id));
            }
        }

        private void OnScreenBoundInteractionRegionFocusEnter(object sender, EventArgs eventArgs)
        {
            var region = (InternalInteractionRegion)sender;

            lock (_interactionRegions)
            {
                if (!_interactionRegions.Contains(region))
                    return;

                var oire = OnInteractionRegionEnter;
                if (oire == null)
                    return;

                oire(this, new RegionEventArgs(region.RegionIdentifier.Id));
            }
        }

        private void OnScreenBoundInteractionRegionFocusLeave(object sender, EventArgs eventArgs)
        {
            var region = (InternalInteractionRegion)sender;

            lock (_interactionRegions)
            {
                if (!_interactionRegions.Contains(region))
                    return;

                var oirl = OnInteractionRegionLeave;
                if (oirl == null)
                    return;

                oirl(this, new RegionEventArgs(region.RegionIdentifier.Id));
            }
        }

        /// <summary>
        /// Fires either OnWindowsControlModeChanged or OnUserProfileSwitched, never both; a profile
        /// switch that also changes the mode is reported only as a mode change.
        /// </summary>
        private void EyeTrackingProfileSwitched(object sender, EyeTrackingProfileEventArgs e)
        {
            // Windows control mode is profile specific and we need to check of was changed and need to update
            // the settings
            var windowsControlType = WindowsControlMode;

            if (_windowsControlMode != windowsControlType)
            {
                _windowsControlMode = windowsControlType;
                OnWindowsControlModeChanged?.Invoke();
            }
            else
            {
                OnUserProfileSwitched?.Invoke();
            }
        }

        private void InteractionModeChangedHandler(object sender, InteractionMode mode)
        {
            // Subscribers get a bool that is true only for Paused. The host manager's sender is
            // passed through instead of this.
            var paused = mode == InteractionMode.Paused;
            OnInteractionModeChanged?.Invoke(sender, paused);
        }

        private void TrackedEyeChangedHandler(object sender, EyeChangedEventArgs e)
        {
            OnTrackedEyeChanged?.Invoke(this, e);
        }

        private void EyeTrackerConnectionStateChangedHandler(object sender, EventArgs e)
        {
            // The event is raised before the cached IS4 flag is refreshed, so IsTrackerIs4 read
            // inside a handler still holds the value from before this change.
            OnEyeTrackerConnectionStateChanged?.Invoke(this, IsEyeTrackerConnected);

            _isIs4Tracker = IsOnIs4Tracker();
        }

        private void EyeTrackingSettingChangedHandler(object sender, EyeTrackingSettingChangedEventArgs e)
        {
            OnEyeTrackingSettingsChanged?.Invoke(this, e);

            // Only WindowsControlType changes refresh the cached mode, and
            // OnWindowsControlModeChanged fires only when the mode actually differs from the
            // cached value.
            if (e.Setting == EyeTrackingSetting.WindowsControlType)
            {
                // Windows control mode is profile specific and we need to check of was changed and need to update
                // the settings because if it is has changed
                var windowsControlType = WindowsControlMode;

                if (_windowsControlMode != windowsControlType)
                {
                    _windowsControlMode = windowsControlType;
                    OnWindowsControlModeChanged?.Invoke();
                }
            }
        }

        private void OnCalibrationCompleted(object sender, EventArgs e)
        {
            if (HostManager == null)
                return;

            // Unsubscribes first so each calibration triggers at most one switch back.
            HostManager.CalibrationFinished -= OnCalibrationCompleted;

            HostManager.SwitchProfile(_currentUserProfileName);
        }

        private bool IsUserProfileExist(string profileName)
        {
            if (HostManager == null)
                return false;

            // Checks for an exact match against the array from GetUserProfileNames.
            return GetUserProfileNames().Contains(profileName);
        }

        private bool IsOnIs4Tracker()
        {
            if (HostManager == null)
                return false;

            var serialNumber = HostManager.SerialNumber;

            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                return false;
            }

            // Serial numbers beginning with "is4" in any letter case, such as "IS4-0001", count as
            // IS4 trackers; null or blank serials do not.
            return serialNumber.StartsWith("is4", StringComparison.CurrentCultureIgnoreCase);
        }

        private void PreventReselectionRegionRemoved(object sender, InteractionRegionEventArgs e)
        {
            // Subscribers receive only the Id of the region whose prevent reselection region was
            // removed.
            OnRemovePreventReselectionRegion?.Invoke(this, e.InteractionRegion.RegionIdentifier.Id);
        }

        private void OnHostThreadInit()
        {
            try
            {
                // This read creates the host manager on the host thread. On failure the
                // constructor is released at once and no events are wired.
                if (HostManager == null)
                {
                    _syncEvent?.Set();
                    return;
                }
                // Each subscription here has a matching removal in OnHostThreadFinalize.
                HostManager.EyeTrackingProfileSwitched += EyeTrackingProfileSwitched;
                HostManager.InteractionModeChanged += InteractionModeChangedHandler;
                HostManager.TrackedEyeChanged += TrackedEyeChangedHandler;
                HostManager.ConnectionStateChanged += EyeTrackerConnectionStateChangedHandler;
                HostManager.EyeTrackingSettingChanged += EyeTrackingSettingChangedHandler;
                HostManager.OnRemovePreventReselectionRegion += PreventReselectionRegionRemoved;

                _isIs4Tracker = IsOnIs4Tracker();
                // Seeds the cached mode that the profile-switch and setting-change handlers
                // compare against.
                _windowsControlMode = WindowsControlMode;
            }
            catch (Exception)
            {
                // Even when setup throws, the constructor is released and returns normally, and
                // finalize undoes any subscriptions already made.
                _syncEvent?.Set();
                this.OnHostThreadFinalize();
                return;
            }

            _syncEvent?.Set();
        }

        /// <summary>
        /// Keeps the STA host thread's Win32 message queue drained by removing and dispatching
        /// waiting messages.
        /// </summary>
        private void OnHostThreadIdle()
        {
            // Each call to OnHostThreadIdle() will process a limited number of messages since it can take a 
            // long time to process them and the thread wants to do other things every once in a while.
            const int maximumMessagesToProcessEachIdle = 100;

            int messagesProcessed = 0;
            try
            {
                do
                {
                    var msg = new NativeMethods.MSG();
                    // A null window handle with a 0 to 0 filter takes any message for this thread.
                    // PM_REMOVE takes it off the queue, and the loop ends as soon as the queue is
                    // empty.
                    if (!NativeMethods.PeekMessage(ref msg, NativeMethods.NullHandleRef, 0, 0, NativeMethods.PM_REMOVE))
                        break;

                    NativeMethods.TranslateMessage(ref msg);
                    NativeMethods.DispatchMessage(ref msg);
                }
                while (++messagesProcessed != maximumMessagesToProcessEachIdle);
            }
            catch (Exception)
            {
            }
        }

        private void OnHostThreadFinalize()
        {
            try
            {
                // Both clear calls return without acting when the host manager is null, so they
                // run before the null check below.
                ClearAllInteractionRegions();
                ClearAllPauseRegions();

                if (HostManager == null)
                    return;

                // Turns windows control back on if SuppressWindowsControl had turned it off.
                if (_hasSuppressedWindowsControl)
                {
                    HostManager.EnableWindowsControl();
                }

                //unsubscribe all the event handlers
                HostManager.EyeTrackingProfileSwitched -= EyeTrackingProfileSwitched;
                HostManager.InteractionModeChanged -= InteractionModeChangedHandler;
                HostManager.TrackedEyeChanged -= TrackedEyeChangedHandler;
                HostManager.ConnectionStateChanged -= EyeTrackerConnectionStateChangedHandler;
                HostManager.EyeTrackingSettingChanged -= EyeTrackingSettingChangedHandler;
                HostManager.OnRemovePreventReselectionRegion -= PreventReselectionRegionRemoved;

                // Exceptions from any step here are swallowed, so the steps after a failing one
                // are skipped.
                HostManager.Destroy();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes each message, with the same prefix, to both Trace listeners and the console.
        /// </summary>
        private void log(string msg)
        {
            System.Diagnostics.Trace.WriteLine("[managed -TobiiEyeControlWrapper]" + msg);
            Console.WriteLine("[managed -TobiiEyeControlWrapper]" + msg);
        }

        #endregion
    }
}
