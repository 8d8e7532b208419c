// Stand-in for the device SDK (the eye tracker's TEC client): no tracker runs here; settings are held in memory; only what 050 uses.
using System;
using System.Collections.Generic;
using Tobii.TecSDK.Client.Interaction;

namespace Tobii.TecSDK.Client
{
    public enum InteractionMode
    {
        InteractionOn,
        InteractionOff,
        InteractionPaused
    }

    public enum ActivationMethod
    {
        ActivationMethodDwell,
        ActivationMethodSwitch,
        ActivationMethodBlink
    }

    public enum DwellFeedbackType
    {
        DwellFeedbackTypeNormal,
        DwellFeedbackTypeClock,
        DwellFeedbackTypeInvisible
    }

    public enum StaticFeedbackType
    {
        StaticFeedbackTypeNormal,
        StaticFeedbackTypeInvisible
    }

    public enum WindowsControlMode
    {
        WindowsControlModeEmulateMouse,
        WindowsControlModeGaze
    }

    public class InteractionModeChangedEventArgs : EventArgs
    {
        public InteractionModeChangedEventArgs(InteractionMode interactionMode)
        {
            InteractionMode = interactionMode;
        }

        public InteractionMode InteractionMode { get; }
    }

    public class UserProfileChangedEventArgs : EventArgs
    {
    }

    public class UserProfileSwitchedEventArgs : EventArgs
    {
        public UserProfileSwitchedEventArgs(string currentUserProfileName)
        {
            CurrentUserProfileName = currentUserProfileName;
        }

        public string CurrentUserProfileName { get; }
    }

    /// <summary>The tracker client; it keeps the interaction mode that is set.</summary>
    public static class TecClient
    {
        private static InteractionMode _interactionMode = InteractionMode.InteractionOff;

        public static event EventHandler<InteractionModeChangedEventArgs> InteractionModeChanged;

        public static InteractionMode InteractionMode
        {
            get { return _interactionMode; }
            set
            {
                if (_interactionMode == value)
                    return;
                _interactionMode = value;
                InteractionModeChanged?.Invoke(null, new InteractionModeChangedEventArgs(value));
            }
        }
    }

    public class WindowsControlSettings
    {
        public WindowsControlMode WindowsControlMode { get; set; }
    }

    public class UserProfile
    {
        public InteractionSettings InteractionSettings { get; set; } = new InteractionSettings();

        public WindowsControlSettings WindowsControlSettings { get; set; } = new WindowsControlSettings();
    }

    public class CurrentUserSettings
    {
        private UserProfile _profile = new UserProfile();

        public event EventHandler<UserProfileChangedEventArgs> UserProfileChanged;
        public event EventHandler<UserProfileSwitchedEventArgs> UserProfileSwitched;

        public string Name { get; private set; } = string.Empty;

        public UserProfile GetProfile()
        {
            return _profile;
        }

        public void UpdateProfile(UserProfile profile)
        {
            _profile = profile;
            UserProfileChanged?.Invoke(this, new UserProfileChangedEventArgs());
        }

        public void SwitchTo(string profileName)
        {
            Name = profileName;
            _profile = Settings.AllUsers.GetProfile(profileName) ?? new UserProfile();
            UserProfileSwitched?.Invoke(this, new UserProfileSwitchedEventArgs(profileName));
        }
    }

    public class AllUsersSettings
    {
        private readonly Dictionary<string, UserProfile> _profiles = new Dictionary<string, UserProfile>();

        public IList<string> RegisteredProfiles => new List<string>(_profiles.Keys);

        public UserProfile GetProfile(string profileName)
        {
            UserProfile profile;
            return profileName != null && _profiles.TryGetValue(profileName, out profile) ? profile : null;
        }

        public void AddProfile(string profileName, string basedOn)
        {
            _profiles[profileName] = new UserProfile();
        }

        public void RemoveProfile(string profileName)
        {
            _profiles.Remove(profileName);
        }
    }

    public static class Settings
    {
        public static CurrentUserSettings CurrentUser { get; } = new CurrentUserSettings();

        public static AllUsersSettings AllUsers { get; } = new AllUsersSettings();
    }
}

namespace Tobii.TecSDK.Client.Interaction
{
    public class FeedbackSettings
    {
        public DwellFeedbackType? DwellFeedbackType { get; set; }
        public double? FeedbackSize { get; set; }
        public StaticFeedbackType? StaticFeedbackType { get; set; }
        public System.Windows.Media.Color? FeedbackColor { get; set; }
    }

    public class BlinkSettings
    {
        public int? MinBlinkDurationMs { get; set; }
        public int? MaxBlinkDurationMs { get; set; }
    }

    public class SwitchSettings
    {
        public int? ClickPressDurationMs { get; set; }
        public int? ClickRepeatDurationMs { get; set; }
    }

    public class InteractionSettings
    {
        public FeedbackSettings FeedbackSettings { get; set; } = new FeedbackSettings();
        public TimeSpan? DwellTime { get; set; }
        public ActivationMethod? ActivationMethod { get; set; }
        public BlinkSettings BlinkSettings { get; set; } = new BlinkSettings();
        public SwitchSettings SwitchSettings { get; set; } = new SwitchSettings();
    }

    public class GazeDataEventArgs : EventArgs
    {
        public GazeDataEventArgs(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    /// <summary>The gaze stream; no tracker is attached, so it never raises.</summary>
    public static class Gaze
    {
        public static event EventHandler<GazeDataEventArgs> GazeData;
    }
}
