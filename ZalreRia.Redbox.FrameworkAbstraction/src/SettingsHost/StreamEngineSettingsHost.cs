/*
 * Exposes a grid engine's settings provider and profile manager through ISettingsHost. Almost
 * every property reads and writes straight through to the provider, converting as it goes:
 * milliseconds to and from TimeSpan, enums through ToBridge/ToFrameworkAbstraction, colors to and
 * from HTML strings, and one inverted boolean. The constructor subscribes to the provider's and
 * the profile manager's change events, and each handler raises the matching event on this class
 * with converted arguments. Dispose(true) removes those subscriptions. Blink durations are the
 * exception: they are kept locally and never sent to the provider.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using ZalreRia.FrameworkAbstraction.Client.Proxies;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Grid;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Grid.Profiles;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Grid.Settings;
using ZalreRia.FrameworkAbstraction.Client.Proxies.Settings;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using ZalreRia.Redbox.FrameworkAbstraction.EyeTrackingExtensions;
using ZalreRia.Redbox.FrameworkAbstraction.Utilities;

namespace ZalreRia.Redbox.FrameworkAbstraction.SettingsHost
{
  public class StreamEngineSettingsHost : GridSettingsHostBase, ISettingsHost
  {
    /// <summary>
    /// Taken from the engine in the constructor, and the source of every profile query, command and
    /// profile change notification.
    /// </summary>
    private readonly IProfileManager _profileManager;
    /// <summary>
    /// Holds the values behind nearly all properties, so this class keeps no copies of them apart
    /// from the blink durations.
    /// </summary>
    private readonly IGridSettingsProvider _settingsProvider;

    // Public event handlers:
    public event EventHandler<SettingChangedEventArgs<TimeSpan>> GlobalDwellTimeChanged;
    /// <summary>
    /// The empty accessors throw away subscriptions, so handlers added here are never called.
    /// </summary>
    public event EventHandler<SettingChangedEventArgs<WindowsControlMode>> WindowsControlTypeChanged
    {
      add { }
      remove { }
    }
    public event EventHandler<SettingChangedEventArgs<ActivationMethod>> ActivationMethodChanged;
    public event EventHandler<SettingChangedEventArgs<DwellFeedbackType>> DwellFeedbackTypeChanged;
    public event EventHandler<SettingChangedEventArgs<double>> FeedbackSizeChanged;
    public event EventHandler<SettingChangedEventArgs<StaticFeedbackType>> StaticFeedbackTypeChanged;
    public event EventHandler<SettingChangedEventArgs<Color>> FeedbackColorChanged;
    public event EventHandler<SettingChangedEventArgs<int>> MinBlinkDurationChanged
    {
      add { }
      remove { }
    }
    public event EventHandler<SettingChangedEventArgs<int>> MaxBlinkDurationChanged
    {
      add { }
      remove { }
    }
    public event EventHandler<SettingChangedEventArgs<int>> ClickPressDurationChanged;
    public event EventHandler<SettingChangedEventArgs<int>> ClickRepeatDurationChanged;
    public event EventHandler<bool> PreventReselectionChanged;
    public event EventHandler<InteractionMode> InteractionModeChanged;
    public event EventHandler<EyeTrackingProfileEventArgs> EyeTrackingProfileSwitched;
    public event NotifyHandler EyeTrackingProfileListChanged;

    // Not supported event handlers:
    public event EventHandler<RawGazePointEventArgs> GazeData
    {
      // Subscriptions are dropped and the event is never raised by this class.
      add { }
      remove { }
    }

    // Public properties:
    public TimeSpan DwellTime
    {
      // The provider works in whole milliseconds, so the setter cuts off fractions, for example
      // 1500.7 ms is stored and read back as 1500 ms.
      get { return TimeSpan.FromMilliseconds(_settingsProvider.DwellTimeInMs); }
      set { _settingsProvider.DwellTimeInMs = (int)value.TotalMilliseconds; }
    }
    public WindowsControlMode WindowsControlType
    {
      // Reports GazeSelection whatever is assigned, because the setter does nothing.
      get { return WindowsControlMode.GazeSelection; }
      set { }
    }
    public ActivationMethod ActivationMethod
    {
      get { return _settingsProvider.ActivationMethod.ToBridge(); }
      set { _settingsProvider.ActivationMethod = value.ToFrameworkAbstraction(); }
    }
    public DwellFeedbackType DwellFeedbackType
    {
      get { return _settingsProvider.DwellFeedbackType.ToBridge(); }
      set { _settingsProvider.DwellFeedbackType = value.ToFrameworkAbstraction(); }
    }
    public double FeedbackSize
    {
      get { return _settingsProvider.DwellFeedbackSize; }
      set { _settingsProvider.DwellFeedbackSize = value; }
    }
    public StaticFeedbackType StaticFeedbackType
    {
      get { return _settingsProvider.StaticFeedbackType.ToBridge(); }
      set { _settingsProvider.StaticFeedbackType = value.ToFrameworkAbstraction(); }
    }
    public System.Drawing.Color FeedbackColor
    {
      // ToHtml produces a color name for known colors and "#RRGGBB" for others, so alpha is lost,
      // and FromHtml parses that text back when the value is read.
      get { return System.Drawing.ColorTranslator.FromHtml(_settingsProvider.DwellFeedbackColor); }
      set { _settingsProvider.DwellFeedbackColor = System.Drawing.ColorTranslator.ToHtml(value); }
    }
    /// <summary>
    /// Auto-properties held only in this object and not forwarded to the provider; their change
    /// events have empty accessors, so assigning them notifies nobody.
    /// </summary>
    public int MinBlinkDurationMs { get; set; }
    public int MaxBlinkDurationMs { get; set; }
    public int ClickPressDurationMs
    {
      get { return _settingsProvider.SwitchClickPressDurationInMs; }
      set { _settingsProvider.SwitchClickPressDurationInMs = value; }
    }
    public int ClickRepeatDurationMs
    {
      get { return _settingsProvider.SwitchClickRepeatDurationInMs; }
      set { _settingsProvider.SwitchClickRepeatDurationInMs = value; }
    }
    public bool PreventReselection
    {
      // Inverted mapping: PreventReselection is true exactly when continuous dwell activation is
      // disabled in the provider.
      get { return !_settingsProvider.ContinuousDwellActivationEnabled; }
      set { _settingsProvider.ContinuousDwellActivationEnabled = !value; }
    }
    public InteractionMode InteractionMode
    {
      get
      {
        // The provider only stores a paused flag, so the getter never returns Off.
        return _settingsProvider.IsPaused
                 ? InteractionMode.Paused
                 : InteractionMode.On;
      }
      set
      {
        // Use paused as default:
        if (value == InteractionMode.Off)
        {
          value = InteractionMode.Paused;
        }

        // After the substitution above, setting Off stores paused = true, so reading the property
        // back gives Paused, not Off.
        _settingsProvider.IsPaused = value == InteractionMode.Paused;
      }
    }

    // Public methods:
    public string GetCurrentEyeTrackingProfile()
    {
      return _profileManager.CurrentProfile;
    }

    public IList<string> GetEyeTrackingProfiles()
    {
      // Returns a new list, so changes the caller makes to it do not touch the profile manager's
      // collection.
      return new List<string>(_profileManager.Profiles);
    }

    public void AddProfile(string profileName, string basedOn)
    {
      _profileManager.Create(profileName, basedOn);
    }

    public void SwitchProfile(string profileName)
    {
      _profileManager.CurrentProfile = profileName;
    }

    public void RemoveProfile(string profileName)
    {
      _profileManager.Remove(profileName);
    }

    public bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlType)
    {
      // GazeSelection is the only mode reported as supported, which matches the fixed
      // WindowsControlType value.
      return (windowsControlType == WindowsControlMode.GazeSelection);
    }

    /// <summary>
    /// Every provider and profile manager event is wired here. While these subscriptions exist, the
    /// provider and manager keep references to this host, and Dispose(true) removes them.
    /// </summary>
    public StreamEngineSettingsHost(GridEngine engine)
    {
      _profileManager = engine.ProfileManager;
      _settingsProvider = engine.SettingsProvider;

      _settingsProvider.ActivationMethodChanged += OnSettingsProviderActivationMethodChanged;
      _settingsProvider.DwellFeedbackTypeChanged += OnDwellFeedbackTypeChanged;
      _settingsProvider.DwellTimeInMsChanged += OnGlobalDwellTimeInMsChanged;
      _settingsProvider.DwellFeedbackColorChanged += OnSettingsProviderDwellFeedbackColorChanged;
      _settingsProvider.DwellFeedbackSizeChanged += OnSettingsProviderDwellFeedbackSizeChanged;
      _settingsProvider.StaticFeedbackTypeChanged += OnStaticFeedbackTypeChanged;
      _settingsProvider.IsPausedChanged += OnSettingsProviderIsPausedChanged;
      _settingsProvider.SwitchClickPressDurationInMsChanged += OnSettingsProviderSwitchClickPressDurationInMsChanged;
      _settingsProvider.SwitchClickRepeatDurationInMsChanged += OnSettingsProviderSwitchClickRepeatDurationInMsChanged;
      _settingsProvider.ContinuousDwellActivationEnabledChanged += OnContinuousDwellActivationEnabledChanged;

      _profileManager.CurrentProfileChanged += OnProfileManagerCurrentProfileChanged;
      _profileManager.ProfilesChanged += OnProfileManagerProfilesChanged;
    }

    /// <summary>
    /// Each subscription removed here mirrors one made in the constructor. Nothing is done when
    /// disposing is false.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Settings Provider:
        if (_settingsProvider != null)
        {
          _settingsProvider.ActivationMethodChanged -= OnSettingsProviderActivationMethodChanged;
          _settingsProvider.DwellFeedbackTypeChanged -= OnDwellFeedbackTypeChanged;
          _settingsProvider.DwellTimeInMsChanged -= OnGlobalDwellTimeInMsChanged;
          _settingsProvider.DwellFeedbackColorChanged -= OnSettingsProviderDwellFeedbackColorChanged;
          _settingsProvider.DwellFeedbackSizeChanged -= OnSettingsProviderDwellFeedbackSizeChanged;
          _settingsProvider.StaticFeedbackTypeChanged -= OnStaticFeedbackTypeChanged;
          _settingsProvider.IsPausedChanged -= OnSettingsProviderIsPausedChanged;
          _settingsProvider.SwitchClickPressDurationInMsChanged -= OnSettingsProviderSwitchClickPressDurationInMsChanged;
          _settingsProvider.SwitchClickRepeatDurationInMsChanged -= OnSettingsProviderSwitchClickRepeatDurationInMsChanged;
          _settingsProvider.ContinuousDwellActivationEnabledChanged -= OnContinuousDwellActivationEnabledChanged;
        }

        // Profile Manager:
        if (_profileManager != null)
        {
          _profileManager.CurrentProfileChanged -= OnProfileManagerCurrentProfileChanged;
          _profileManager.ProfilesChanged -= OnProfileManagerProfilesChanged;
        }
      }
    }

    private void OnSettingsProviderActivationMethodChanged(object sender, SettingChangedEventArgs<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod> e)
    {
      // Testing the event for null skips the enum conversion when no one is listening.
      if (ActivationMethodChanged != null)
      {
        // Both the old and the new value are converted to the bridge enum, so listeners never see
        // the provider's own enum type.
        ActivationMethodChanged(this, new SettingChangedEventArgs<ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.ActivationMethod>(e.OldValue.ToBridge(), e.NewValue.ToBridge()));
      }
    }

    private void OnDwellFeedbackTypeChanged(object sender, SettingChangedEventArgs<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType> e)
    {
      if (DwellFeedbackTypeChanged != null)
      {
        DwellFeedbackTypeChanged(this, new SettingChangedEventArgs<ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.DwellFeedbackType>(e.OldValue.ToBridge(), e.NewValue.ToBridge()));
      }
    }

    private void OnGlobalDwellTimeInMsChanged(object sender, SettingChangedEventArgs<int> e)
    {
      if (GlobalDwellTimeChanged != null)
      {
        // Old and new millisecond values are wrapped as TimeSpan, so a change from 250 to 500
        // arrives as 0.25 s to 0.5 s, matching the DwellTime property.
        GlobalDwellTimeChanged(this, new SettingChangedEventArgs<TimeSpan>(TimeSpan.FromMilliseconds(e.OldValue), TimeSpan.FromMilliseconds(e.NewValue)));
      }
    }

    private void OnSettingsProviderDwellFeedbackColorChanged(object sender, SettingChangedEventArgs<string> e)
    {
      if (FeedbackColorChanged != null)
      {
        // WPF's ColorConverter parses the provider's color string into a
        // System.Windows.Media.Color. If it returns null, the fallback default(Color) has every
        // channel set to zero. This event carries WPF colors, while the FeedbackColor property
        // uses System.Drawing.Color.
        Color oldValue = (Color)(ColorConverter.ConvertFromString(e.OldValue) ?? default(Color));
        Color newValue = (Color)(ColorConverter.ConvertFromString(e.NewValue) ?? default(Color));
        FeedbackColorChanged(this, new SettingChangedEventArgs<Color>(oldValue, newValue));
      }
    }

    private void OnSettingsProviderDwellFeedbackSizeChanged(object sender, SettingChangedEventArgs<double> e)
    {
      if (FeedbackSizeChanged != null)
      {
        // The value type is already double, so the event is re-raised with new arguments and this
        // class as the sender.
        FeedbackSizeChanged(this, new SettingChangedEventArgs<double>(e.OldValue, e.NewValue));
      }
    }

    private void OnStaticFeedbackTypeChanged(object sender, SettingChangedEventArgs<ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.StaticFeedbackType> e)
    {
      if (StaticFeedbackTypeChanged != null)
      {
        StaticFeedbackTypeChanged(this, new SettingChangedEventArgs<ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.StaticFeedbackType>(e.OldValue.ToBridge(), e.NewValue.ToBridge()));
      }
    }

    private void OnSettingsProviderIsPausedChanged(object sender, SettingChangedEventArgs<bool> e)
    {
      if (InteractionModeChanged != null)
      {
        // Only the new paused flag is used, true giving Paused and false giving On, and the event
        // receives the mode itself instead of old/new arguments.
        InteractionModeChanged(this, e.NewValue ? InteractionMode.Paused : InteractionMode.On);
      }
    }

    private void OnSettingsProviderSwitchClickPressDurationInMsChanged(object sender, SettingChangedEventArgs<int> e)
    {
      if (ClickPressDurationChanged != null)
      {
        ClickPressDurationChanged(this, new SettingChangedEventArgs<int>(e.OldValue, e.NewValue));
      }
    }

    private void OnSettingsProviderSwitchClickRepeatDurationInMsChanged(object sender, SettingChangedEventArgs<int> e)
    {
      if (ClickRepeatDurationChanged != null)
      {
        ClickRepeatDurationChanged(this, new SettingChangedEventArgs<int>(e.OldValue, e.NewValue));
      }
    }

    private void OnContinuousDwellActivationEnabledChanged(object sender, SettingChangedEventArgs<bool> e)
    {
      if (PreventReselectionChanged != null)
      {
        // Rather than using e.NewValue, this reads the inverted PreventReselection property, so a
        // provider change to enabled is raised as false.
        PreventReselectionChanged(this, PreventReselection);
      }
    }

    private void OnProfileManagerCurrentProfileChanged(object sender, EventArgs e)
    {
      if (EyeTrackingProfileSwitched != null)
      {
        // The profile name is read from the manager when the event fires, since the manager's
        // event arguments carry no name.
        EyeTrackingProfileSwitched(this, new EyeTrackingProfileEventArgs(_profileManager.CurrentProfile));
      }
    }

    private void OnProfileManagerProfilesChanged(object sender, EventArgs e)
    {
      if (EyeTrackingProfileListChanged != null)
      {
        // NotifyHandler is invoked with no arguments, so listeners have to call
        // GetEyeTrackingProfiles to get the new list.
        EyeTrackingProfileListChanged();
      }
    }

    /// <summary>
    /// The queue is ignored. Because events are invoked synchronously, these handlers run on
    /// whichever thread raises the provider's events.
    /// </summary>
    public void SetThreadContext(SingleThreadedTaskQueue threadContext)
    {
    }
  }
}
