/*
 * Adapts an eye-tracking engine's settings provider and its Tobii.Interaction host to the
 * ISettingsHost contract. Each property reads or writes one provider setting and converts it on
 * the way: enums through ToBridge/ToEyeAssist, colors through strings, milliseconds to TimeSpan,
 * and booleans inverted. The constructor subscribes to the provider's change events, and private
 * handlers re-raise them as typed events carrying previous and new values; Dispose removes those
 * subscriptions. Profile names are cached in a list filled from an "eyeTracking.profiles" state
 * observer and refreshed after each add or remove. A profile switch suppresses the
 * apply-calibration notification, and a one-shot timer restores the saved setting two seconds
 * after the profile change is observed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using ZalreRia.Redbox.FrameworkAbstraction.EyeTrackingExtensions;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using ZalreRia.Redbox.FrameworkAbstraction.Utilities;
using ZalreRia.EyeAssist.Client.Applet;
using ZalreRia.EyeAssist.Client.Interaction;
using ZalreRia.EyeAssist.Client.Settings;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeAssist.Settings;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Settings;
using ActivationMethod = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.ActivationMethod;
using Color = System.Drawing.Color;
using ColorConverter = System.Drawing.ColorConverter;
using DwellFeedbackType = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.DwellFeedbackType;
using EyeAssistEngine = ZalreRia.FrameworkAbstraction.Client.Proxies.EyeAssist.EyeAssistEngine;
using StaticFeedbackType = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.StaticFeedbackType;

namespace ZalreRia.Redbox.FrameworkAbstraction.SettingsHost
{
    public class EyeAssistSettingsHost : EyeAssistSettingsHostBase, ISettingsHost
    {
        private readonly SettingsProvider _settingsProvider;
        private readonly List<string> _profileList = new List<string>();
        /// <summary>
        /// Observes the current user profile name; it feeds GetCurrentEyeTrackingProfile and raises
        /// OnUserProfileChanged.
        /// </summary>
        private readonly Tobii.Interaction.EngineStateObserver<string> _profileObserver;
        /// <summary>
        /// Created lazily by EnsureProfileObserver, which the constructor reaches through
        /// UpdateProfileList, so it is set before any profile command runs.
        /// </summary>
        private Tobii.Interaction.EngineStateObserver<IEnumerable> _eyeXProfilesState;
        /// <summary>
        /// Holds the apply-calibration suppression setting from before a switch; null means nothing
        /// is saved, so the next switch reads the setting again.
        /// </summary>
        private bool? _suppressCalibrateNotification;

        public EyeAssistSettingsHost(EyeAssistEngine engine)
        {
            WindowsControlTypeChanged?.Invoke(null, null);
            GazeData?.Invoke(null, null);

            _settingsProvider = engine.SettingsProvider;
            _settingsProvider.DwellFeedbackColorChanged += OnDwellFeedbackColorChanged;
            _settingsProvider.DwellFeedbackSizeChanged += OnDwellFeedbackSizeChanged;
            _settingsProvider.DwellFeedbackTypeChanged += OnDwellFeedbackTypeChanged;
            _settingsProvider.GlobalActivationMethodChanged += OnGlobalActivationMethodChanged;
            _settingsProvider.GlobalInteractionDwellTimeChanged += GlobalInteractionDwellTimeChanged;
            _settingsProvider.GlobalSwitchClickPressDurationChanged += OnGlobalSwitchClickPressDurationChanged;
            _settingsProvider.GlobalSwitchClickRepeatDurationChanged += OnGlobalSwitchClickRepeatDurationChanged;
            _settingsProvider.GlobalBlinkMinClosedDurationChanged += OnGlobalBlinkMinClosedDurationChanged;
            _settingsProvider.GlobalBlinkMaxClosedDurationChanged += OnGlobalBlinkMaxClosedDurationChanged;
            _settingsProvider.StaticFeedbackTypeChanged += OnStaticFeedbackTypeChanged;
            _settingsProvider.ContinuousDwellActivationEnabledChanged += OnContinuousDwellActivationEnabledChanged;
            _settingsProvider.GlobalPauseChanged += OnGlobalPauseChanged;

            EyeXHost = engine.EyeXHost;

            _profileObserver = EyeXHost.States.CreateUserProfileNameObserver();
            _profileObserver.Changed += OnUserProfileChanged;

            UpdateProfileList();
        }

        public Tobii.Interaction.Host EyeXHost { get; }

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<TimeSpan>> GlobalDwellTimeChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<ActivationMethod>> ActivationMethodChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<DwellFeedbackType>> DwellFeedbackTypeChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<double>> FeedbackSizeChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<StaticFeedbackType>> StaticFeedbackTypeChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<System.Windows.Media.Color>> FeedbackColorChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<int>> MinBlinkDurationChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<int>> MaxBlinkDurationChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<int>> ClickPressDurationChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<int>> ClickRepeatDurationChanged;

        /// <inheritdoc />
        public event EventHandler<EyeTrackingProfileEventArgs> EyeTrackingProfileSwitched;

        /// <inheritdoc />
        public event NotifyHandler EyeTrackingProfileListChanged;

        /// <inheritdoc />
        public event EventHandler<InteractionMode> InteractionModeChanged;

        /// <inheritdoc />
        public event EventHandler<SettingChangedEventArgs<WindowsControlMode>> WindowsControlTypeChanged;

        /// <inheritdoc />
        public event EventHandler<RawGazePointEventArgs> GazeData;

        /// <inheritdoc />
        public event EventHandler<bool> PreventReselectionChanged;

        /// <inheritdoc />
        public InteractionMode InteractionMode
        {
            // Only Paused or On can come back, because the provider stores nothing but a pause
            // flag.
            get => _settingsProvider.GlobalPause ? InteractionMode.Paused : InteractionMode.On;
            set
            {
                // Off has no separate representation, so setting Off and reading the property back
                // yields Paused.
                if (value == InteractionMode.Off)
                {
                    value = InteractionMode.Paused;
                }

                _settingsProvider.GlobalPause = value == InteractionMode.Paused;
            }
        }

        /// <inheritdoc />
        public WindowsControlMode WindowsControlType
        {
            // Only gaze selection exists here, so the setter drops its value, in line with
            // IsWindowsControlTypeSupported.
            get => WindowsControlMode.GazeSelection;
            set { }
        }

        /// <inheritdoc />
        public DwellFeedbackType DwellFeedbackType
        {
            get => _settingsProvider.DwellFeedbackType.ToBridge();
            set => _settingsProvider.DwellFeedbackType = value.ToEyeAssist();
        }

        /// <inheritdoc />
        public double FeedbackSize
        {
            get => _settingsProvider.DwellFeedbackSize;
            set => _settingsProvider.DwellFeedbackSize = value;
        }

        /// <inheritdoc />
        public StaticFeedbackType StaticFeedbackType
        {
            get => _settingsProvider.StaticFeedbackType.ToBridge();
            set => _settingsProvider.StaticFeedbackType = value.ToEyeAssist();
        }

        /// <inheritdoc />
        public Color FeedbackColor
        {
            get
            {
                var converter = new ColorConverter();
                // The provider stores the color as text; a stored "#FF00FF00", for example, parses
                // to opaque green.
                return (Color)converter.ConvertFromString(_settingsProvider.DwellFeedbackColor);
            }
            // Writes an #AARRGGBB string, so a color written here parses back in the getter with
            // its alpha kept.
            set => _settingsProvider.DwellFeedbackColor = ColorToArgbString(value);
        }

        /// <inheritdoc />
        public TimeSpan DwellTime
        {
            get => TimeSpan.FromMilliseconds(_settingsProvider.GlobalInteractionDwellTime);
            // The cast truncates fractional milliseconds: 1500.7 ms is stored as 1500.
            set => _settingsProvider.GlobalInteractionDwellTime = (int)value.TotalMilliseconds;
        }

        /// <inheritdoc />
        public ActivationMethod ActivationMethod
        {
            get => _settingsProvider.GlobalActivationMethod.ToBridge();
            set => _settingsProvider.GlobalActivationMethod = value.ToEyeAssist();
        }

        /// <inheritdoc />
        public int MinBlinkDurationMs
        {
            get => _settingsProvider.GlobalBlinkMinClosedDuration;
            set => _settingsProvider.GlobalBlinkMinClosedDuration = value;
        }

        /// <inheritdoc />
        public int MaxBlinkDurationMs
        {
            get => _settingsProvider.GlobalBlinkMaxClosedDuration;
            set => _settingsProvider.GlobalBlinkMaxClosedDuration = value;
        }

        /// <inheritdoc />
        public int ClickPressDurationMs
        {
            get => _settingsProvider.GlobalSwitchClickPressDuration;
            set => _settingsProvider.GlobalSwitchClickPressDuration = value;
        }

        /// <inheritdoc />
        public int ClickRepeatDurationMs
        {
            get => _settingsProvider.GlobalSwitchClickRepeatDuration;
            set => _settingsProvider.GlobalSwitchClickRepeatDuration = value;
        }

        /// <inheritdoc />
        public bool PreventReselection
        {
            // Preventing reselection means continuous dwell activation is off, so both directions
            // invert the flag.
            get => !_settingsProvider.ContinuousDwellActivationEnabled;
            set => _settingsProvider.ContinuousDwellActivationEnabled = !value;
        }

        /// <inheritdoc />
        public string GetCurrentEyeTrackingProfile()
        {
            // Returns an empty string when the observer has no value yet.
            return _profileObserver?.CurrentValue?.Value ?? string.Empty;
        }

        /// <inheritdoc />
        public void AddProfile(string profileName, string basedOn)
        {
            // Adding an existing name does nothing: no command is sent and no list event is
            // raised.
            if (GetEyeTrackingProfiles().Contains(profileName))
            {
                return;
            }

            // The handler is attached before the command starts, so a change reported before
            // WaitOne leaves the event set and is not missed.
            var waitHandle = new AutoResetEvent(false);

            void OnProfilesChanged(object _, Tobii.Interaction.EngineStateValue<IEnumerable> __)
            {
                waitHandle.Set();
            }

            _eyeXProfilesState.Changed += OnProfilesChanged;
            Task command;
            // A null or unknown base creates a fresh profile. Otherwise the base profile is
            // renamed to the new name, so the base no longer appears under its old name.
            if (basedOn == null || !GetEyeTrackingProfiles().Contains(basedOn))
            {
                command = EyeXHost.Commands.Profile.CreateAsync(profileName);
            }
            else
            {
                command = EyeXHost.Commands.Profile.RenameAsync(basedOn, profileName);
            }

            // A failed or cancelled command brings no change, so it sets the handle too.
            command.ContinueWith(_ => waitHandle.Set(), TaskContinuationOptions.NotOnRanToCompletion);

            // Blocks the calling thread, with no timeout, until the profiles state reports any
            // change or the command fails. The wait ends on the first change, whichever profile it
            // concerns.
            waitHandle.WaitOne();

            _eyeXProfilesState.Changed -= OnProfilesChanged;

            // A failed command throws here, as a failed delete does in RemoveProfile.
            if (command.IsFaulted || command.IsCanceled)
            {
                command.Wait();
            }

            // The cached list is rebuilt before listeners are told, so a handler calling
            // GetEyeTrackingProfiles sees the new name.
            UpdateProfileList();
            EyeTrackingProfileListChanged?.Invoke();
        }

        /// <inheritdoc />
        public IList<string> GetEyeTrackingProfiles()
        {
            // Returns the cached list object itself, so callers see later rebuilds. Rebuilds take
            // a lock on it, but reads here do not.
            return _profileList;
        }

        /// <inheritdoc />
        public void SwitchProfile(string profileName)
        {
            // Unknown names and the profile already in use are ignored, so neither suppression nor
            // a command happens.
            if (!GetEyeTrackingProfiles().Contains(profileName) || GetCurrentEyeTrackingProfile() == profileName)
            {
                return;
            }

            // Only the first switch saves the setting. A second switch before the timer fires
            // keeps that saved value rather than the forced true.
            if (_suppressCalibrateNotification == null)
            {
                _suppressCalibrateNotification = GetSuppressNotifications();
            }

            // The apply-calibration notification is suppressed while the engine changes profile.
            // OnSuppressTimer undoes this after the change is seen.
            SetSuppressNotifications(true);
            try
            {
                // The returned task is not awaited, so the catch below handles only exceptions
                // thrown before the task is returned.
                EyeXHost.Commands.Profile.SetCurrentAsync(profileName);
            }
            catch (Exception)
            {
                // Restores the saved setting at once and clears it, because no profile change will
                // arrive to start the restoring timer.
                SetSuppressNotifications(_suppressCalibrateNotification.Value);
                _suppressCalibrateNotification = null;
                throw;
            }
        }

        /// <inheritdoc />
        public void RemoveProfile(string profileName)
        {
            if (!GetEyeTrackingProfiles().Contains(profileName))
            {
                return;
            }

            // Wait blocks until the delete finishes. A faulted delete throws an AggregateException
            // here, so the list is not rebuilt and no event is raised.
            EyeXHost.Commands.Profile.DeleteAsync(profileName).Wait();
            UpdateProfileList();
            EyeTrackingProfileListChanged?.Invoke();
        }

        /// <inheritdoc />
        public bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlType)
        {
            // Gaze selection is the only mode reported as supported; every other mode returns
            // false.
            switch (windowsControlType)
            {
                case WindowsControlMode.GazeSelection:
                    return true;

                default:
                    return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Everything below is managed cleanup, so a call from a finalizer, where disposing is
            // false, does nothing.
            if (!disposing)
            {
                return;
            }

            _profileObserver.Changed -= OnUserProfileChanged;

            if (_settingsProvider != null)
            {
                _settingsProvider.DwellFeedbackColorChanged -= OnDwellFeedbackColorChanged;
                _settingsProvider.DwellFeedbackSizeChanged -= OnDwellFeedbackSizeChanged;
                _settingsProvider.DwellFeedbackTypeChanged -= OnDwellFeedbackTypeChanged;
                _settingsProvider.GlobalActivationMethodChanged -= OnGlobalActivationMethodChanged;
                _settingsProvider.GlobalInteractionDwellTimeChanged -= GlobalInteractionDwellTimeChanged;
                _settingsProvider.GlobalSwitchClickPressDurationChanged -= OnGlobalSwitchClickPressDurationChanged;
                _settingsProvider.GlobalSwitchClickRepeatDurationChanged -= OnGlobalSwitchClickRepeatDurationChanged;
                _settingsProvider.GlobalBlinkMinClosedDurationChanged -= OnGlobalBlinkMinClosedDurationChanged;
                _settingsProvider.GlobalBlinkMaxClosedDurationChanged -= OnGlobalBlinkMaxClosedDurationChanged;
                _settingsProvider.StaticFeedbackTypeChanged -= OnStaticFeedbackTypeChanged;
                _settingsProvider.ContinuousDwellActivationEnabledChanged -= OnContinuousDwellActivationEnabledChanged;
                _settingsProvider.GlobalPauseChanged -= OnGlobalPauseChanged;
            }
        }

        /// <summary>
        /// Runs for every observed profile change, including ones not started through
        /// SwitchProfile.
        /// </summary>
        private void OnUserProfileChanged(object sender, Tobii.Interaction.EngineStateValue<string> engineStateValue)
        {
            EyeTrackingProfileSwitched?.Invoke(
                this,
                new EyeTrackingProfileEventArgs(engineStateValue.Value));

            // A one-shot two-second timer (AutoReset false) gives the switch time to settle before
            // suppression is restored. Its Elapsed handler runs on a thread-pool thread.
            var timer = new System.Timers.Timer(2000);
            timer.Elapsed += OnSuppressTimer;
            timer.AutoReset = false;
            timer.Enabled = true;
        }

        private void OnSuppressTimer(object sender, ElapsedEventArgs e)
        {
            // Does nothing unless SwitchProfile saved a value. Clearing it afterwards makes the
            // next switch save the current setting again.
            if (_suppressCalibrateNotification is { } suppressCal)
            {
                SetSuppressNotifications(suppressCal);
                _suppressCalibrateNotification = null;
            }
        }

        private void OnDwellFeedbackColorChanged(object sender, SettingsChangedEventArgs<string> e)
        {
            // Parsing is skipped when nobody listens. These are WPF colors, whereas the
            // FeedbackColor property uses System.Drawing colors.
            if (FeedbackColorChanged != null)
            {
                // A missing previous value is reported as fully transparent black, ARGB 0,0,0,0.
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(
                        (string)e.ChangedSetting.PreviousValue)
                    : System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
                var newValue =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(e.NewValue);
                FeedbackColorChanged(this, new SettingChangedEventArgs<System.Windows.Media.Color>(previousValue, newValue));
            }
        }

        private void OnDwellFeedbackSizeChanged(object sender, SettingsChangedEventArgs<double> e)
        {
            if (FeedbackSizeChanged != null)
            {
                // A missing previous size is reported as 0.
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null ? (double)e.ChangedSetting.PreviousValue : 0;
                FeedbackSizeChanged(this, new SettingChangedEventArgs<double>(previousValue, e.NewValue));
            }
        }

        private void OnDwellFeedbackTypeChanged(object sender, SettingsChangedEventArgs<ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType> e)
        {
            if (DwellFeedbackTypeChanged != null)
            {
                // A missing previous value is reported as Invisible.
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? ((ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType)e.ChangedSetting.PreviousValue).ToBridge()
                    : Eyetracking.DwellFeedbackType.Invisible;
                DwellFeedbackTypeChanged(this, new SettingChangedEventArgs<Eyetracking.DwellFeedbackType>(previousValue, e.NewValue.ToBridge()));
            }
        }

        private void OnGlobalActivationMethodChanged(object sender, SettingsChangedEventArgs<ZalreRia.EyeAssist.Client.Interaction.ActivationMethod> e)
        {
            if (ActivationMethodChanged != null)
            {
                // A missing previous method is reported as Invalid.
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? ((ZalreRia.EyeAssist.Client.Interaction.ActivationMethod)e.ChangedSetting.PreviousValue).ToBridge()
                    : Eyetracking.ActivationMethod.Invalid;
                ActivationMethodChanged(this, new SettingChangedEventArgs<Eyetracking.ActivationMethod>(previousValue, e.NewValue.ToBridge()));
            }
        }

        private void GlobalInteractionDwellTimeChanged(object sender, SettingsChangedEventArgs<int> e)
        {
            if (GlobalDwellTimeChanged != null)
            {
                // Both values are provider milliseconds turned into TimeSpans: 800 becomes 0.8 s,
                // and a missing previous value becomes TimeSpan.Zero.
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? (int)e.ChangedSetting.PreviousValue
                    : 0;
                GlobalDwellTimeChanged(this, new SettingChangedEventArgs<TimeSpan>(TimeSpan.FromMilliseconds(previousValue), TimeSpan.FromMilliseconds(e.NewValue)));
            }
        }

        private void OnGlobalSwitchClickPressDurationChanged(object sender, SettingsChangedEventArgs<int> e)
        {
            if (ClickPressDurationChanged != null)
            {
                // A missing previous press duration is reported as 0 ms, as in the three duration
                // handlers below.
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? (int)e.ChangedSetting.PreviousValue
                    : 0;
                ClickPressDurationChanged(this, new SettingChangedEventArgs<int>(previousValue, e.NewValue));
            }
        }

        private void OnGlobalSwitchClickRepeatDurationChanged(object sender, SettingsChangedEventArgs<int> e)
        {
            if (ClickRepeatDurationChanged != null)
            {
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? (int)e.ChangedSetting.PreviousValue
                    : 0;
                ClickRepeatDurationChanged(this, new SettingChangedEventArgs<int>(previousValue, e.NewValue));
            }
        }

        private void OnGlobalBlinkMinClosedDurationChanged(object sender, SettingsChangedEventArgs<int> e)
        {
            if (MinBlinkDurationChanged != null)
            {
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? (int)e.ChangedSetting.PreviousValue
                    : 0;
                MinBlinkDurationChanged(this, new SettingChangedEventArgs<int>(previousValue, e.NewValue));
            }
        }

        private void OnGlobalBlinkMaxClosedDurationChanged(object sender, SettingsChangedEventArgs<int> e)
        {
            if (MaxBlinkDurationChanged != null)
            {
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? (int)e.ChangedSetting.PreviousValue
                    : 0;
                MaxBlinkDurationChanged(this, new SettingChangedEventArgs<int>(previousValue, e.NewValue));
            }
        }

        private void OnStaticFeedbackTypeChanged(object sender, SettingsChangedEventArgs<ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType> e)
        {
            if (StaticFeedbackTypeChanged != null)
            {
                // A missing previous static feedback type is reported as Invisible.
                var previousValue = e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null
                    ? (Eyetracking.StaticFeedbackType)e.ChangedSetting.PreviousValue
                    : Eyetracking.StaticFeedbackType.Invisible;
                StaticFeedbackTypeChanged(this, new SettingChangedEventArgs<Eyetracking.StaticFeedbackType>(previousValue, e.NewValue.ToBridge()));
            }
        }

        private void OnContinuousDwellActivationEnabledChanged(object sender, SettingsChangedEventArgs<bool> e)
        {
            // Ignores the event arguments and reports the current PreventReselection, which is the
            // inverse of the new provider flag.
            PreventReselectionChanged?.Invoke(this, PreventReselection);
        }

        /// <summary>
        /// Rebuilds the cached names under a lock on the list. If the state value is null or
        /// invalid, the list is left empty.
        /// </summary>
        private void UpdateProfileList()
        {
            EnsureProfileObserver();
            lock (_profileList)
            {
                _profileList.Clear();
                var eyeXProfilesState = _eyeXProfilesState.CurrentValue;
                if (eyeXProfilesState?.Value != null && eyeXProfilesState.IsValid)
                {
                    // foreach casts each element of the untyped IEnumerable to string.
                    foreach (string profileName in eyeXProfilesState.Value)
                    {
                        _profileList.Add(profileName);
                    }
                }
            }
        }

        private void EnsureProfileObserver()
        {
            // Creates the observer once and reuses it after that.
            if (_eyeXProfilesState == null)
            {
                var waitForInit = new AutoResetEvent(false);
                _eyeXProfilesState = EyeXHost.States.CreateStateObserver<IEnumerable>("eyeTracking.profiles");
                _eyeXProfilesState.WhenChanged(_ => waitForInit.Set());
                // Waits at most 500 ms for the first state value and then returns either way, so a
                // slow engine leaves the first profile list empty.
                waitForInit.WaitOne(500);
            }
        }

        private void OnGlobalPauseChanged(object sender, SettingsChangedEventArgs<bool> e)
        {
            // A true pause flag maps to Paused and false to On, matching the InteractionMode
            // getter.
            var newVal = e.NewValue ? InteractionMode.Paused : InteractionMode.On;
            InteractionModeChanged?.Invoke(this, newVal);
        }

        private string ColorToArgbString(Color argbColor)
        {
            // Formats each channel as two uppercase hex digits: A=255, R=0, G=128, B=255 gives
            // "#FF0080FF".
            return $"#{argbColor.A:X2}{argbColor.R:X2}{argbColor.G:X2}{argbColor.B:X2}";
        }

        private bool GetSuppressNotifications()
        {
            // Reads whether the apply-calibration notification is currently suppressed;
            // SwitchProfile saves this before forcing it on.
            return _settingsProvider.SuppressedNotifications.GetIsSuppressed(NotificationType.ApplyCalibration);
        }

        private void SetSuppressNotifications(bool suppress)
        {
            var notifications = _settingsProvider.SuppressedNotifications;
            notifications.SetIsSuppressed(NotificationType.ApplyCalibration, suppress);
            // The changed notifications object is assigned back through the provider's property
            // setter.
            _settingsProvider.SuppressedNotifications = notifications;
        }

        /// <summary>
        /// The queue argument is not used.
        /// </summary>
        public void SetThreadContext(SingleThreadedTaskQueue threadContext)
        {
        }
    }
}
