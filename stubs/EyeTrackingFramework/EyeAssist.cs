// Stand-in for the device SDK (the EyeAssist engine's client): settings are held in memory; only what 050 uses.
using System;
using System.Collections.Generic;

namespace ZalreRia.EyeAssist.Client.Interaction
{
    public enum ActivationMethod
    {
        ActivationMethodDwell,
        ActivationMethodSwitch,
        ActivationMethodBlink
    }

    public enum DwellFeedbackType
    {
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

namespace ZalreRia.EyeAssist.Client.Applet
{
    public enum NotificationType
    {
        ApplyCalibration
    }
}

namespace ZalreRia.EyeAssist.Client.Settings
{
    using ZalreRia.EyeAssist.Client.Applet;
    using ZalreRia.EyeAssist.Client.Interaction;

    public class ChangedSetting
    {
        public ChangedSetting(object previousValue)
        {
            PreviousValue = previousValue;
        }

        public object PreviousValue { get; }
    }

    public class SettingsChangedEventArgs<T> : EventArgs
    {
        public SettingsChangedEventArgs(ChangedSetting changedSetting, T newValue)
        {
            ChangedSetting = changedSetting;
            NewValue = newValue;
        }

        public ChangedSetting ChangedSetting { get; }
        public T NewValue { get; }
    }

    public class SuppressedNotifications
    {
        private readonly HashSet<NotificationType> _suppressed = new HashSet<NotificationType>();

        public bool GetIsSuppressed(NotificationType notificationType)
        {
            return _suppressed.Contains(notificationType);
        }

        public void SetIsSuppressed(NotificationType notificationType, bool suppress)
        {
            if (suppress)
                _suppressed.Add(notificationType);
            else
                _suppressed.Remove(notificationType);
        }
    }

    /// <summary>The engine's settings; they keep what is set, and no engine raises the change events.</summary>
    public class SettingsProvider
    {
        public event EventHandler<SettingsChangedEventArgs<string>> DwellFeedbackColorChanged;
        public event EventHandler<SettingsChangedEventArgs<double>> DwellFeedbackSizeChanged;
        public event EventHandler<SettingsChangedEventArgs<DwellFeedbackType>> DwellFeedbackTypeChanged;
        public event EventHandler<SettingsChangedEventArgs<ActivationMethod>> GlobalActivationMethodChanged;
        public event EventHandler<SettingsChangedEventArgs<int>> GlobalInteractionDwellTimeChanged;
        public event EventHandler<SettingsChangedEventArgs<int>> GlobalSwitchClickPressDurationChanged;
        public event EventHandler<SettingsChangedEventArgs<int>> GlobalSwitchClickRepeatDurationChanged;
        public event EventHandler<SettingsChangedEventArgs<int>> GlobalBlinkMinClosedDurationChanged;
        public event EventHandler<SettingsChangedEventArgs<int>> GlobalBlinkMaxClosedDurationChanged;
        public event EventHandler<SettingsChangedEventArgs<StaticFeedbackType>> StaticFeedbackTypeChanged;
        public event EventHandler<SettingsChangedEventArgs<bool>> ContinuousDwellActivationEnabledChanged;
        public event EventHandler<SettingsChangedEventArgs<bool>> GlobalPauseChanged;

        public bool GlobalPause { get; set; }
        public DwellFeedbackType DwellFeedbackType { get; set; }
        public double DwellFeedbackSize { get; set; }
        public StaticFeedbackType StaticFeedbackType { get; set; }
        public string DwellFeedbackColor { get; set; } = "#FFFFFFFF";
        public int GlobalInteractionDwellTime { get; set; }
        public ActivationMethod GlobalActivationMethod { get; set; }
        public int GlobalBlinkMinClosedDuration { get; set; }
        public int GlobalBlinkMaxClosedDuration { get; set; }
        public int GlobalSwitchClickPressDuration { get; set; }
        public int GlobalSwitchClickRepeatDuration { get; set; }
        public bool ContinuousDwellActivationEnabled { get; set; }
        public SuppressedNotifications SuppressedNotifications { get; set; } = new SuppressedNotifications();
    }
}
