/*
 * Declares a contract for reading and writing eye-tracking interaction settings and managing named
 * eye-tracking profiles. Each settable property has a change event matching its name, so consumers
 * can react to updates instead of polling. Profiles can be listed, added, switched and removed. A
 * raw gaze data stream and a task queue hand-off sit beside them.
 */
namespace ZalreRia.Redbox.FrameworkAbstraction.SettingsHost
{
  using System;
  using System.Collections.Generic;
  using ZalreRia.FrameworkAbstraction.Client.Proxies.Settings;
  using Eyetracking;
  using Utilities;

  public interface ISettingsHost
  {
    /// <summary>
    /// Pairs with the DwellTime property despite the different name; its arguments carry TimeSpan
    /// values.
    /// </summary>
    event EventHandler<SettingChangedEventArgs<TimeSpan>> GlobalDwellTimeChanged;
    event EventHandler<SettingChangedEventArgs<WindowsControlMode>> WindowsControlTypeChanged;
    event EventHandler<SettingChangedEventArgs<ActivationMethod>> ActivationMethodChanged;
    event EventHandler<SettingChangedEventArgs<DwellFeedbackType>> DwellFeedbackTypeChanged;
    event EventHandler<SettingChangedEventArgs<Double>> FeedbackSizeChanged;
    event EventHandler<SettingChangedEventArgs<StaticFeedbackType>> StaticFeedbackTypeChanged;
    event EventHandler<SettingChangedEventArgs<System.Windows.Media.Color>> FeedbackColorChanged;
    event EventHandler<SettingChangedEventArgs<System.Int32>> MinBlinkDurationChanged;
    event EventHandler<SettingChangedEventArgs<System.Int32>> MaxBlinkDurationChanged;
    event EventHandler<SettingChangedEventArgs<System.Int32>> ClickPressDurationChanged;
    event EventHandler<SettingChangedEventArgs<System.Int32>> ClickRepeatDurationChanged;
    event EventHandler<EyeTrackingProfileEventArgs> EyeTrackingProfileSwitched;
    event NotifyHandler EyeTrackingProfileListChanged;
    /// <summary>
    /// Unlike the SettingChangedEventArgs events above, this event and PreventReselectionChanged
    /// pass the bare new value as the event argument.
    /// </summary>
    event EventHandler<InteractionMode> InteractionModeChanged;
    event EventHandler<RawGazePointEventArgs> GazeData;
    event EventHandler<bool> PreventReselectionChanged;

    InteractionMode InteractionMode { get; set; }

    WindowsControlMode WindowsControlType { get; set; }

    DwellFeedbackType DwellFeedbackType { get; set; }

    double FeedbackSize { get; set; }

    StaticFeedbackType StaticFeedbackType { get; set; }

    System.Drawing.Color FeedbackColor { get; set; }

    ActivationMethod ActivationMethod { get; set; }

    TimeSpan DwellTime { get; set; }

    /// <summary>
    /// Blink and click timings are whole milliseconds held as int, while DwellTime is a TimeSpan.
    /// </summary>
    int MinBlinkDurationMs { get; set; }

    int MaxBlinkDurationMs { get; set; }

    int ClickPressDurationMs { get; set; }

    int ClickRepeatDurationMs { get; set; }

    bool PreventReselection { get; set; }

    string GetCurrentEyeTrackingProfile();
    void AddProfile(string profileName, string basedOn);
    IList<string> GetEyeTrackingProfiles();
    void SwitchProfile(string profileName);
    void RemoveProfile(string profileName);

    /// <summary>
    /// Lets a caller check whether a mode is supported before assigning it to WindowsControlType.
    /// </summary>
    bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlType);

    void SetThreadContext(SingleThreadedTaskQueue threadContext);
  }
}
