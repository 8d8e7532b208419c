// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IMyTobiiWrapper
    {
        int MpaciVersion { get; }
        bool GetComponentVisible(short component);
        void ShowTrackStatusWindow();
        void HideTrackStatusWindow();
    }

    /// <summary>
    /// The host's link to the eye tracker: its settings and user profiles as set. There is no eye
    /// tracker here, so it is not connected and calibrating does nothing.
    /// </summary>
    public class MyTobiiWrapper : IMyTobiiWrapper
    {
        private const short TrackStatusComponent = 1;
        private readonly List<string> _profiles = new List<string>();
        private readonly HashSet<short> _visibleComponents = new HashSet<short>();

        public int MpaciVersion { get; set; }
        public bool IsConnected { get; set; }
        public bool Pause { get; set; }
        public short ClickType { get; set; }
        public short DwellTime { get; set; }
        public short FeedBackType { get; set; }
        public short StaticFeedBackType { get; set; }
        public int FeedBackColorIdle { get; set; }
        public short FocusDotRadius { get; set; }
        public short MinBlinkTime { get; set; }
        public short MaxBlinkTime { get; set; }
        public short SwitchPressDuration { get; set; }
        public short SwitchRepeateDuration { get; set; }
        public bool EyeTrackerPreventReselection { get; set; }
        public bool EyeTrackerShowPreventReselectionArea { get; set; }
        public bool EyeTrackerClearPreventReselectAreaOnPageChange { get; set; }
        public int EyeTrackerMaxReselectionAreaSize { get; set; }
        public int EyeTrackerReselectionAreaScaleFactor { get; set; }
        public WindowsControlType WindowsControlType { get; set; }
        public bool WindowsControlEnabled { get; private set; }
        public DisplayButton PauseButton { get; private set; }
        public string CurrentUserProfile { get; private set; }

        public bool GetComponentVisible(short component) { return _visibleComponents.Contains(component); }
        public void ShowTrackStatusWindow() { _visibleComponents.Add(TrackStatusComponent); }
        public void HideTrackStatusWindow() { _visibleComponents.Remove(TrackStatusComponent); }
        public bool IsWindowsControlTypeSupported(WindowsControlType type) { return IsConnected && type != WindowsControlType.WindowsControlType_None; }
        public void EnableWindowsControl(bool enable) { WindowsControlEnabled = enable; }
        public void ToggleWindowsControl() { WindowsControlEnabled = !WindowsControlEnabled; }
        public void RegisterPauseButton(DisplayButton button) { PauseButton = button; }

        public void DoCalibration()
        {
        }

        public void CreateUserProfile(string name)
        {
            if (!_profiles.Contains(name)) _profiles.Add(name);
        }

        public void SetCurrentUserProfile(string name)
        {
            CurrentUserProfile = name;
        }

        public string GetCurrentUserProfile()
        {
            return CurrentUserProfile ?? string.Empty;
        }

        /// <summary>The profile names, separated by '\r'.</summary>
        public string GetUserProfileNames()
        {
            return string.Join("\r", _profiles);
        }
    }
}
