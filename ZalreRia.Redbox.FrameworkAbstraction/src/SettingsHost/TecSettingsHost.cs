/*
 * Mirrors the current user's TecSDK profile settings in cached fields and exposes them as
 * properties. It raises a typed old/new change event for each cached value that differs whenever
 * the profile changes or is switched. The profile-backed setters only write to the SDK profile, so
 * a getter shows the new value only after the SDK reports the change and CheckSettings runs. Gaze
 * samples reach subscribers through an SDK subscription that is attached for the first subscriber
 * and detached with the last. They are coalesced so that at most one processing task is pending on
 * the thread context, and it always delivers the newest sample.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using ZalreRia.FrameworkAbstraction.Client.Proxies.TecSDK.Settings;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using ZalreRia.Redbox.FrameworkAbstraction.EyeTrackingExtensions;
using ZalreRia.Redbox.FrameworkAbstraction.Utilities;
using Tobii.TecSDK.Client;
using Tobii.TecSDK.Client.Interaction;

namespace ZalreRia.Redbox.FrameworkAbstraction.SettingsHost
{
  using ActivationMethod = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.ActivationMethod;
  using DwellFeedbackType = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.DwellFeedbackType;
  using InteractionMode = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.InteractionMode;
  using Settings = Tobii.TecSDK.Client.Settings;
  using StaticFeedbackType = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.StaticFeedbackType;
  using WindowsControlMode = ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.WindowsControlMode;

  public class TecSettingsHost : TecSdkSettingsHostBase, ISettingsHost
  {
    /// <summary>
    /// The cached fields below are what CheckSettings compares against to decide whether to raise
    /// each change event. They start at their type defaults, not at the sentinels written by
    /// ResetCachedValues.
    /// </summary>
    private DwellFeedbackType _dwellFeedbackType;
    private WindowsControlMode _windowsControlType;
    private ActivationMethod _activationMethod;
    private StaticFeedbackType _staticFeedbackType;
    private TimeSpan _dwellTime;
    private Color _feedbackColor;
    private int _minBlinkDurationMs;
    private int _maxBlinkDurationMs;
    private int _clickPressDurationMs;
    private int _clickRepeatDurationMs;
    private double _feedbackSize;
    /// <summary>
    /// The newest SDK sample, overwritten on each arrival and read under the same lock by
    /// ProcessGazeData.
    /// </summary>
    private GazeDataEventArgs _lastGazeData;
    /// <summary>
    /// Non-null while a processing task is queued or running; it is the flag that prevents a second
    /// task from being queued.
    /// </summary>
    private Task _pendingGazeDataTask;
    /// <summary>
    /// The queue on which GazeData subscribers are invoked. It must be set through SetThreadContext
    /// before the first sample arrives, because OnGazeData queues onto it without a check.
    /// </summary>
    private SingleThreadedTaskQueue _threadContext;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<DwellFeedbackType>> DwellFeedbackTypeChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<double>> FeedbackSizeChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<StaticFeedbackType>> StaticFeedbackTypeChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<System.Windows.Media.Color>> FeedbackColorChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>> MinBlinkDurationChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>> MaxBlinkDurationChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>> ClickPressDurationChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>> ClickRepeatDurationChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<ActivationMethod>> ActivationMethodChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<TimeSpan>> GlobalDwellTimeChanged;
    public event EventHandler<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<WindowsControlMode>> WindowsControlTypeChanged;
    public event EventHandler<EyeTrackingProfileEventArgs> EyeTrackingProfileSwitched;
    /// <summary>
    /// Raised only by AddProfile and RemoveProfile, not when the SDK's profile list changes by
    /// other means.
    /// </summary>
    public event NotifyHandler EyeTrackingProfileListChanged;
    public event EventHandler<InteractionMode> InteractionModeChanged;
    public event EventHandler<bool> PreventReselectionChanged;

    /// <summary>
    /// Not cached: reads and writes go straight to TecClient, converted with ToBridge and ToTec,
    /// and changes are reported through OnInteractionModeChanged.
    /// </summary>
    public InteractionMode InteractionMode
    {
      get
      {
        return TecClient.InteractionMode.ToBridge();
      }
      set
      {
        TecClient.InteractionMode = value.ToTec();
      }
    }

    /// <summary>
    /// Invalid is written as gaze selection, as ToTec does with any value it does not know.
    /// </summary>
    public WindowsControlMode WindowsControlType
    {
      get
      {
        return _windowsControlType;
      }
      set
      {
        // Each setter reads the whole profile, changes one value and writes the profile back; the
        // cached field changes only when the resulting UserProfileChanged runs CheckSettings.
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.WindowsControlSettings.WindowsControlMode = value.ToTec();
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public DwellFeedbackType DwellFeedbackType
    {
      get
      {
        return _dwellFeedbackType;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        InteractionSettings interactionSettings = profile.InteractionSettings;
        FeedbackSettings feedbackSettings = interactionSettings.FeedbackSettings;
        // Stored as a nullable value; when the profile has none, CheckSettings reports Invalid.
        feedbackSettings.DwellFeedbackType = new Tobii.TecSDK.Client.DwellFeedbackType?(value.ToTec());
        interactionSettings.FeedbackSettings = feedbackSettings;
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public double FeedbackSize
    {
      get
      {
        return _feedbackSize;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.FeedbackSettings.FeedbackSize = value;
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public StaticFeedbackType StaticFeedbackType
    {
      get
      {
        return _staticFeedbackType;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.FeedbackSettings.StaticFeedbackType = value.ToTec();
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public Color FeedbackColor
    {
      get
      {
        // Rebuilt from the ARGB channels, so the returned color carries no known-color name and
        // compares by channels with other FromArgb colors.
        return Color.FromArgb(_feedbackColor.A, _feedbackColor.R, _feedbackColor.G, _feedbackColor.B);
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        // The profile stores a WPF Media color, so the System.Drawing value is copied over channel
        // by channel.
        profile.InteractionSettings.FeedbackSettings.FeedbackColor = System.Windows.Media.Color.FromArgb(value.A, value.R, value.G, value.B);
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public TimeSpan DwellTime
    {
      get
      {
        return _dwellTime;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.DwellTime = value;
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public ActivationMethod ActivationMethod
    {
      get
      {
        return _activationMethod;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.ActivationMethod = value.ToTec();
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public int MinBlinkDurationMs
    {
      get
      {
        return _minBlinkDurationMs;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.BlinkSettings.MinBlinkDurationMs = value;
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public int MaxBlinkDurationMs
    {
      get
      {
        return _maxBlinkDurationMs;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.BlinkSettings.MaxBlinkDurationMs = value;
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public int ClickPressDurationMs
    {
      get
      {
        return _clickPressDurationMs;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.SwitchSettings.ClickPressDurationMs = value;
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    public int ClickRepeatDurationMs
    {
      get
      {
        return _clickRepeatDurationMs;
      }
      set
      {
        UserProfile profile = Settings.CurrentUser.GetProfile();
        profile.InteractionSettings.SwitchSettings.ClickRepeatDurationMs = value;
        Settings.CurrentUser.UpdateProfile(profile);
      }
    }

    /// <summary>
    /// Plain in-memory flag: it is not written to the profile, and setting it raises no event.
    /// </summary>
    public bool PreventReselection { get; set; }

    public TecSettingsHost()
    {
      PreventReselectionChanged?.Invoke(null, false);
      // Subscribing before the first CheckSettings lets later profile changes refresh the caches;
      // the initial run fills them from the current profile before any outside handler can be
      // attached.
      Settings.CurrentUser.UserProfileChanged += OnUserProfileChanged;
      Settings.CurrentUser.UserProfileSwitched += OnUserProfileSwitched;
      TecClient.InteractionModeChanged += OnInteractionModeChanged;
      CheckSettings();
    }

    public string GetCurrentEyeTrackingProfile()
    {
      // The current user's name serves as the active eye-tracking profile name.
      return Settings.CurrentUser.Name;
    }

    public void AddProfile(string profileName, string basedOn)
    {
      Settings.AllUsers.AddProfile(profileName, basedOn);
      EyeTrackingProfileListChanged?.Invoke();
    }

    public IList<string> GetEyeTrackingProfiles()
    {
      List<string> stringList = new List<string>();
      // Copies the SDK's registered names into a new list on each call, so callers get a separate
      // list.
      foreach (string registeredProfile in Settings.AllUsers.RegisteredProfiles)
        stringList.Add(registeredProfile);
      return stringList;
    }

    public void SwitchProfile(string profileName)
    {
      // An unknown profile name is ignored silently: nothing is switched and nothing is reset.
      if (Settings.AllUsers.GetProfile(profileName) == null)
        return;
      Settings.CurrentUser.SwitchTo(profileName);
      // Setting every cache to a sentinel (-1, Invalid, Empty, Zero) makes the next CheckSettings
      // treat each value the profile holds as changed and raise its event, even if it equals the
      // old profile's value.
      ResetCachedValues();
    }

    public void RemoveProfile(string profileName)
    {
      Settings.AllUsers.RemoveProfile(profileName);
      EyeTrackingProfileListChanged?.Invoke();
    }

    public bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlType)
    {
      // Every mode is reported as supported, whatever value is passed.
      return true;
    }

    protected override void Dispose(bool disposing)
    {
      if (!disposing)
        return;
      // Only the two profile handlers are detached here, and only on explicit disposal.
      Settings.CurrentUser.UserProfileChanged -= OnUserProfileChanged;
      Settings.CurrentUser.UserProfileSwitched -= OnUserProfileSwitched;
    }

    /// <summary>
    /// Reads the profile once and checks the settings in a fixed order: dwell feedback type, size,
    /// static type, color, dwell time, activation method, windows control mode, min blink, max
    /// blink, click press and click repeat. For each differing value it stores the new value before
    /// raising the event with the old and new values. A missing nullable value leaves its cache
    /// untouched, except the dwell feedback type, which becomes Invalid. For example, after a
    /// reset, _minBlinkDurationMs is -1; a profile value of 100 stores 100 and raises (-1, 100).
    /// </summary>
    private void CheckSettings()
    {
      UserProfile profile = Settings.CurrentUser.GetProfile();
      InteractionSettings interactionSettings = profile.InteractionSettings;
      WindowsControlSettings windowsControlSettings = profile.WindowsControlSettings;
      DwellFeedbackType dwellFeedbackType = interactionSettings.FeedbackSettings.DwellFeedbackType.HasValue ? interactionSettings.FeedbackSettings.DwellFeedbackType.Value.ToBridge() : DwellFeedbackType.Invalid;
      if (dwellFeedbackType != _dwellFeedbackType)
      {
        DwellFeedbackType oldDwellFeedbackType = _dwellFeedbackType;
        _dwellFeedbackType = dwellFeedbackType;
        TriggerSettingChanged(DwellFeedbackTypeChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<DwellFeedbackType>(oldDwellFeedbackType, _dwellFeedbackType));
      }
      double? feedbackSize = interactionSettings.FeedbackSettings.FeedbackSize;
      if (feedbackSize.HasValue && feedbackSize.Value != _feedbackSize)
      {
        double oldFeedbackSize = _feedbackSize;
        _feedbackSize = feedbackSize.Value;
        TriggerSettingChanged(FeedbackSizeChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<double>(oldFeedbackSize, _feedbackSize));
      }
      Tobii.TecSDK.Client.StaticFeedbackType? staticFeedbackType = interactionSettings.FeedbackSettings.StaticFeedbackType;
      // Compares after converting to the bridge enum, so two SDK values that map to the same
      // bridge value raise nothing.
      if (staticFeedbackType.HasValue && staticFeedbackType.Value.ToBridge() != _staticFeedbackType)
      {
        StaticFeedbackType oldStaticFeedbackType = _staticFeedbackType;
        _staticFeedbackType = staticFeedbackType.Value.ToBridge();
        TriggerSettingChanged(StaticFeedbackTypeChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<StaticFeedbackType>(oldStaticFeedbackType, _staticFeedbackType));
      }
      System.Windows.Media.Color? feedbackColor = interactionSettings.FeedbackSettings.FeedbackColor;
      if (feedbackColor.HasValue)
      {
        Color color = Color.FromArgb(feedbackColor.Value.A, feedbackColor.Value.R, feedbackColor.Value.G, feedbackColor.Value.B);
        // After a reset the cache is Color.Empty, which never equals a FromArgb color, so even
        // transparent black (0,0,0,0) is reported as a change.
        if (color != _feedbackColor)
        {
          Color oldColor = _feedbackColor;
          _feedbackColor = color;
          // The old value is converted back to a Media color for the event, while the new value is
          // the profile's own Media color.
          System.Windows.Media.Color oldMediaColor = System.Windows.Media.Color.FromArgb(oldColor.A, oldColor.R, oldColor.G, oldColor.B);
          TriggerSettingChanged(FeedbackColorChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<System.Windows.Media.Color>(oldMediaColor, feedbackColor.Value));
        }
      }
      TimeSpan? dwellTime = interactionSettings.DwellTime;
      if (dwellTime.HasValue && dwellTime.Value != _dwellTime)
      {
        TimeSpan oldDwellTime = _dwellTime;
        _dwellTime = dwellTime.Value;
        TriggerSettingChanged(GlobalDwellTimeChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<TimeSpan>(oldDwellTime, _dwellTime));
      }
      Tobii.TecSDK.Client.ActivationMethod? activationMethod = interactionSettings.ActivationMethod;
      if (activationMethod.HasValue && activationMethod.Value.ToBridge() != _activationMethod)
      {
        ActivationMethod oldActivationMethod = _activationMethod;
        _activationMethod = activationMethod.Value.ToBridge();
        TriggerSettingChanged(ActivationMethodChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<ActivationMethod>(oldActivationMethod, _activationMethod));
      }
      // A missing WindowsControlSettings is reported as gaze selection.
      WindowsControlMode windowsControlType = windowsControlSettings == null ? WindowsControlMode.GazeSelection : windowsControlSettings.WindowsControlMode.ToBridge();
      if (windowsControlType != _windowsControlType)
      {
        WindowsControlMode oldWindowsControlType = _windowsControlType;
        _windowsControlType = windowsControlType;
        TriggerSettingChanged(WindowsControlTypeChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<WindowsControlMode>(oldWindowsControlType, _windowsControlType));
      }
      BlinkSettings blinkSettings = interactionSettings.BlinkSettings;
      int? minBlinkDurationMs = blinkSettings.MinBlinkDurationMs;
      if (minBlinkDurationMs.HasValue && minBlinkDurationMs.Value != _minBlinkDurationMs)
      {
        int oldMinBlinkDurationMs = _minBlinkDurationMs;
        _minBlinkDurationMs = minBlinkDurationMs.Value;
        TriggerSettingChanged(MinBlinkDurationChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>(oldMinBlinkDurationMs, _minBlinkDurationMs));
      }
      int? maxBlinkDurationMs = blinkSettings.MaxBlinkDurationMs;
      if (maxBlinkDurationMs.HasValue && maxBlinkDurationMs.Value != _maxBlinkDurationMs)
      {
        int oldMaxBlinkDurationMs = _maxBlinkDurationMs;
        _maxBlinkDurationMs = maxBlinkDurationMs.Value;
        TriggerSettingChanged(MaxBlinkDurationChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>(oldMaxBlinkDurationMs, _maxBlinkDurationMs));
      }
      SwitchSettings switchSettings = interactionSettings.SwitchSettings;
      int? clickPressDurationMs = switchSettings.ClickPressDurationMs;
      if (clickPressDurationMs.HasValue && clickPressDurationMs.Value != _clickPressDurationMs)
      {
        int oldClickPressDurationMs = _clickPressDurationMs;
        _clickPressDurationMs = clickPressDurationMs.Value;
        TriggerSettingChanged(ClickPressDurationChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>(oldClickPressDurationMs, _clickPressDurationMs));
      }
      int? clickRepeatDurationMs = switchSettings.ClickRepeatDurationMs;
      // These returns end the method, so any check added below this block would be skipped
      // whenever the click repeat duration is missing or unchanged.
      if (!clickRepeatDurationMs.HasValue)
        return;
      if (clickRepeatDurationMs.Value == _clickRepeatDurationMs)
        return;
      int oldClickRepeatDurationMs = _clickRepeatDurationMs;
      _clickRepeatDurationMs = clickRepeatDurationMs.Value;
      TriggerSettingChanged(ClickRepeatDurationChanged, new ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.SettingChangedEventArgs<int>(oldClickRepeatDurationMs, _clickRepeatDurationMs));
    }

    private void OnUserProfileSwitched(object sender, UserProfileSwitchedEventArgs e)
    {
      // The caches are refreshed first, so handlers of EyeTrackingProfileSwitched already read the
      // new profile's values through the getters.
      CheckSettings();
      EyeTrackingProfileSwitched?.Invoke(this, new EyeTrackingProfileEventArgs(e.CurrentUserProfileName));
    }

    private void OnUserProfileChanged(object sender, UserProfileChangedEventArgs e)
    {
      CheckSettings();
    }

    private void OnInteractionModeChanged(object sender, InteractionModeChangedEventArgs e)
    {
      // Forwards the SDK mode converted to the bridge enum, with this host as the sender.
      InteractionModeChanged?.Invoke(this, e.InteractionMode.ToBridge());
    }

    private void ResetCachedValues()
    {
      _dwellFeedbackType = DwellFeedbackType.Invalid;
      _windowsControlType = WindowsControlMode.Invalid;
      _dwellTime = TimeSpan.Zero;
      _activationMethod = ActivationMethod.Invalid;
      _minBlinkDurationMs = -1;
      _maxBlinkDurationMs = -1;
      _clickPressDurationMs = -1;
      _clickRepeatDurationMs = -1;
      _feedbackSize = -1.0;
      _feedbackColor = System.Drawing.Color.Empty;
      _staticFeedbackType = StaticFeedbackType.Invisible;
    }

    /// <summary>
    /// Backing delegate for GazeData; its null or non-null state decides when the SDK subscription
    /// is attached or detached.
    /// </summary>
    private event EventHandler<RawGazePointEventArgs> _gazeData;

    public event EventHandler<RawGazePointEventArgs> GazeData
    {
      add
      {
        // The helper sees the delegate before the new handler is combined in; null there means
        // this is the first subscriber. For example, the first add attaches OnGazeData to the SDK,
        // and a second add does not.
        _gazeData += AddGazeDataEvent(_gazeData, value);
      }
      remove
      {
        _gazeData -= RemoveGazeDataEvent(_gazeData, value);
      }
    }

    private EventHandler<RawGazePointEventArgs> AddGazeDataEvent(Delegate eventDelegate, EventHandler<RawGazePointEventArgs> value)
    {
      if (eventDelegate == null)
        Gaze.GazeData += OnGazeData;
      return value;
    }

    private EventHandler<RawGazePointEventArgs> RemoveGazeDataEvent(Delegate eventDelegate, EventHandler<RawGazePointEventArgs> value)
    {
      // Detaches from the SDK only when the list still holds a single handler, which is the one
      // being removed. With two subscribers, removing one leaves the length at 2 and the
      // subscription stays attached.
      if (eventDelegate != null && eventDelegate.GetInvocationList().Length == 1)
        Gaze.GazeData -= OnGazeData;
      return value;
    }

    private void OnGazeData(object sender, GazeDataEventArgs e)
    {
      // This lock is shared with ProcessGazeData so that the sample and the pending flag change
      // together.
      lock (this)
      {
        _lastGazeData = e;
        // Samples that arrive while a task is pending only replace _lastGazeData. If A, B and C
        // arrive before the task runs, subscribers receive only C.
        if (_pendingGazeDataTask != null)
          return;
        _pendingGazeDataTask = _threadContext.Run(() => ProcessGazeData());
      }
    }

    private void ProcessGazeData()
    {
      double x;
      double y;
      lock (this)
      {
        // The coordinates are copied under the lock so that the event can be raised without
        // holding it while handlers run.
        x = _lastGazeData.X;
        y = _lastGazeData.Y;
      }
      _gazeData?.Invoke(this, new RawGazePointEventArgs(x, y));
      // The flag is cleared only after handlers return. A sample that arrives during the raise is
      // stored but queues nothing, and the next sample after this point queues a new task.
      lock (this)
        _pendingGazeDataTask = null;
    }

    public void SetThreadContext(SingleThreadedTaskQueue threadContext)
    {
      // Replaces the queue for later samples; a task already queued stays on the previous queue.
      _threadContext = threadContext;
    }
  }
}
