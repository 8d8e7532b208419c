using System;
using System.Collections.Generic;

namespace ZalreRia.Redbox.FrameworkAbstraction.Eyetracking
{
    /// <summary>
    /// Enqueue handler delegate definition.
    /// </summary>
    public delegate void NotifyHandler();

    /// <summary>
    /// Represents a point in relation to the screen coordinate system.
    /// All values are 0 - 1. Upper left screen corner is (0, 0).
    /// </summary>
    public struct GazePoint
    {
        /// <summary>
        /// Horizontal position as a fraction of the screen width; 0 is the left edge.
        /// </summary>
        public double X;

        /// <summary>
        /// Vertical position as a fraction of the screen height; 0 is the top edge.
        /// </summary>
        public double Y;
    }

	/// <summary>
	/// Represents a rectangle in relation to the screen coordinate system.
	/// All values are 0 - 1. Upper left screen corner is (0, 0).
	/// </summary>
	public struct RegionRect
	{
		/// <summary>
		/// Left edge as a fraction of the screen width. On a 1920-pixel-wide screen, 0.5 means x =
		/// 960.
		/// </summary>
		public double X;

		public double Y;

		/// <summary>
		/// Width as a fraction of the screen width; X + Width must stay at or below 1 for the
		/// rectangle to remain on screen.
		/// </summary>
		public double Width;

		/// <summary>
		/// Height as a fraction of the screen height, measured downwards from Y.
		/// </summary>
		public double Height;
	}

    /// <summary>
    /// The different control modes.
    /// </summary>
    public enum InteractionMode
    {
        /// <summary>
        /// Eye tracking device controls TouchScreenCake.
        /// </summary>
        On,

        /// <summary>
        /// Mouse/touchscreen controls TouchScreenCake.
        /// </summary>
        Off,

        /// <summary>
        /// Device controls TouchScreenCake, but no events or feedback is given unless a switch activation occurs.
        /// </summary>
        Paused
    }

    /// <summary>
    /// The different activation methods.
    /// </summary>
    public enum ActivationMethod
    {
        /// <summary>
        /// Invalid value, returned e.g. when conversion didn't work out.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// Use dwell for activation.
        /// </summary>
        Dwell,

        /// <summary>
        /// Use switch for activation.
        /// </summary>
        Switch,

        /// <summary>
        /// Use blink for activation.
        /// </summary>
        Blink
    }

    /// <summary>
    /// The different dwell feedback types.
    /// </summary>
    public enum DwellFeedbackType
    {
        /// <summary>
        /// Invalid value, returned e.g. when conversion didn't work out.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// The shrinking dot.
        /// </summary>
        ShrinkingDot,

        /// <summary>
        /// Clock
        /// </summary>
        Clock,

        /// <summary>
        /// No feedback.
        /// </summary>
        Invisible
    }

    /// <summary>
    /// The different static feedback types.
    /// </summary>
    public enum StaticFeedbackType
    {
        /// <summary>
        /// Invalid value, returned e.g. when conversion didn't work out.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// Pulsating dot.
        /// </summary>
        PulsatingDot,

        /// <summary>
        /// No feedback.
        /// </summary>
        Invisible
    }

    /// <summary>
    /// Tracked eye.
    /// </summary>
    public enum TrackedEye
    {
        /// <summary>
        /// Any eye can be tracked.
        /// </summary>
        Any,

        /// <summary>
        /// No eye is tracked.
        /// </summary>
        None
    }

    /// <summary>
    /// Invalid (-1) marks a failed conversion. Conversions to the TEC SDK send it as GazeSelection,
    /// so it never reaches the tracker as itself.
    /// </summary>
    public enum WindowsControlMode
    {
        /// <summary>
        /// Invalid value, returned e.g. when conversion didn't work out.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// Emulate mouse movement.
        /// </summary>
        MouseEmulation,

        /// <summary>
        /// Gaze selection.
        /// </summary>
        GazeSelection
    }

    /// <summary>
    /// The different settings for eye tracking devices.
    /// </summary>
    public enum EyeTrackingSetting
    {
        /// <summary>
        /// Identifies which setting changed when a setting-changed event is raised. Unknown marks a
        /// setting that matches none of the other members.
        /// </summary>
        DwellTime,
        ActivationMethod,
        MinBlinkDuration,
        MaxBlinkDuration,
        ClickPressDuration,
        ClickRepeatDuration,
        DwellFeedbackType,
        StaticFeedbackType,
        FeedbackColor,
        FeedbackSize,
        WindowsControlType,
        Unknown
    };

    /// <summary>
    /// Interface for eye tracking device control.
    /// </summary>
    public interface IEyeControlWrapper
    {
        #region PROPERTIES

        /// <summary>
        /// Gets a value indicating whether the EyeControlWrapper is initialized.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets a value indicating whether an eye tracker is connected.
        /// </summary>
        bool IsEyeTrackerConnected { get; }

        /// <summary>
        /// Gets a value indicating whether the device is a tobii4C or not
        /// </summary>
        bool IsTrackerIs4 { get; }

        /// <summary>
        /// Gets a value indicating whether the calibration profile is the factory default one or not
        /// </summary>
        bool HasDefaultCalibration { get; }

        /// <summary>
        /// Gets or sets the dwell time in milliseconds.
        /// </summary>
        int DwellTimeInMilliSeconds { get; set; }

        /// <summary>
        /// Gets or sets the max blink duration in miloseconds
        /// </summary>
        int MaxBlinkTime { get; set; }

        /// <summary>
        /// Gets or sets the min blink duration in miloseconds
        /// </summary>
        int MinBlinkTime { get; set; }

        /// <summary>
        /// Gets or sets SwitchRepeatDuration in miloseconds
        /// </summary>
        int SwitchRepeatDuration { get; set; }

        /// <summary>
        /// Gets or sets SwitchPressDuration in miloseconds
        /// </summary>
        int SwitchPressDuration { get; set; }

        /// <summary>
        /// Gets or sets the feedback color.
        /// </summary>
        int FeedbackColorArgb { get; set; }

        /// <summary>
        /// Gets or sets the feedback radius.
        /// </summary>
        double FeedbackRadius { get; set; }
    
        /// <summary>
        /// Gets or sets the interaction mode.
        /// </summary>
        InteractionMode InteractionMode { get; set; }

        /// <summary>
        /// Gets or sets the activation method.
        /// </summary>
        ActivationMethod ActivationMethod { get; set; }

        /// <summary>
        /// Gets or sets the dwell feedback type.
        /// </summary>
        DwellFeedbackType DwellFeedbackType { get; set; }

        /// <summary>
        /// Gets or sets the static feedback type.
        /// </summary>
        StaticFeedbackType StaticFeedbackType { get; set; }

        /// <summary>
        /// Gets or sets the windows control mode.
        /// </summary>
        WindowsControlMode WindowsControlMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the track status window is visible.
        /// </summary>
        bool TrackStatusWindowVisible { get; set; }


        #endregion

        #region EVENTS

        /// <summary>
        /// Event that fires when a region is activated.
        /// </summary>
        event EventHandler<RegionEventArgs> OnInteractionRegionActivate;

        /// <summary>
        /// Event that fires when a region is entered.
        /// </summary>
        event EventHandler<RegionEventArgs> OnInteractionRegionEnter;

        /// <summary>
        /// Event that fires when a region is left.
        /// </summary>
        event EventHandler<RegionEventArgs> OnInteractionRegionLeave;

        /// <summary>
        /// Event that fires when the gaze of the tracked eye changes.
        /// </summary>
        event EventHandler<EyeChangedEventArgs> OnTrackedEyeChanged;

        /// <summary>
        /// Event that fires when an eye tracking setting (e.g. dwell time, feedback radius, ...) is changed.
        /// </summary>
        event EventHandler<EyeTrackingSettingChangedEventArgs> OnEyeTrackingSettingsChanged;

        /// <summary>
        /// Event that fires when the EyeControlWrapper connects (with true) or disconnects (with false) to and/or from an eye tracking device.
        /// </summary>
        event EventHandler<bool> OnEyeTrackerConnectionStateChanged;

        /// <summary>
        /// Fires when a PreventReselectionRegion gets removed
        /// </summary>
        event EventHandler<int> OnRemovePreventReselectionRegion;

        /// <summary>
        /// Fires when the interaction mode is changed through the Information Bar
        /// </summary>
        event EventHandler<bool> OnInteractionModeChanged;

        /// <summary>
        /// Fires when the active user profile is switched.
        /// </summary>
        event NotifyHandler OnUserProfileSwitched;
        
        /// <summary>
        /// Fires whenever the window control mode has changed.
        /// </summary>
        /// <remarks>This method/event is used internally to keep the internal mode and the
        /// external mode (settings) in sync.</remarks>
        event NotifyHandler OnWindowsControlModeChanged;

        #endregion

        #region METHODS

        /// <summary>
        /// Starts the calibration process.
        /// </summary>
        void DoCalibration();

        /// <summary>
        /// Sets the user profile to use.
        /// </summary>
        /// <param name="profileName"></param>
        void SetCurrentUserProfile(string profileName);

        /// <summary>
        /// Creates a user profile.
        /// </summary>
        /// <param name="profileName">The name of the user profile.</param>
        void CreateUserProfile(string profileName);

        /// <summary>
        /// Creates a user profile.
        /// </summary>
        /// <param name="profileName">The name of the user profile.</param>
        /// <param name="temporaryProfileName">The name of the temperary profile from which to create the new profile.</param>
        void CreateUserProfile(string profileName, string temporaryProfileName);

        /// <summary>
        /// Creates a user profile
        /// </summary>
        /// <param name="profileName">The name of the user profile.</param>
        /// <param name="temporaryProfileName">The name of the temperary profile from which to create the new profile.</param>
        /// <param name="activationMethod">The activation type that has been chosen during the initial setup</param>
        void CreateUserProfile(string profileName, string temporaryProfileName, ActivationMethod activationMethod);

        /// <summary>
        /// Gets the name of the current user profile.
        /// </summary>
        /// <returns>The name of the current user profile.</returns>
        string GetCurrentUserProfileName();

        /// <summary>
        /// Gets an array with all available user profile names.
        /// </summary>
        /// <returns>An array with all available user profile names.</returns>
        string[] GetUserProfileNames();

        /// <summary>
        /// Enables windows control.
        /// </summary>
        /// <remarks>This is also known as Flip First Iamge Wondows.</remarks>
        void EnableWindowsControl();

        /// <summary>
        /// Disables windows control.
        /// </summary>
        /// <remarks>This is also known as Flip First Iamge Wondows.</remarks>
        void DisableWindowsControl();
        
        /// <summary>
        /// Returns a value indicating whether the windows control is currently enabled or not.
        /// </summary>
        /// <returns>A value indicating whether the windows control is currently enabled or not.</returns>
        bool IsWindowsControlEnabled();

        /// <summary>
        /// Toggles windows control (enables it if disabled, and vice versa).
        /// </summary>
        void ToggleWindowsControl();

        /// <summary>
        /// Suppresses or reactivates windows control.
        /// </summary>
        /// <param name="suppress"></param>
        /// <remarks>This is also known as Flip First Iamge Wondows.</remarks>
        void SuppressWindowsControl(bool suppress);

        /// <summary>
        /// Deletes all current interaction regions. 
        /// </summary>
        /// <remarks>To be called before any SetRegion/RegisterIneractionRegion operation.</remarks>
        void ClearAllInteractionRegions();

        /// <summary>
        /// Prepares a list of interaction regions.
        /// </summary>
        void SetInteractionRegions(List<InteractionRegion> regions);

        /// <summary>
        /// Sets an interaction regions.
        /// </summary>
        /// <param name="region">The IInteractionRegion that will be set on the device.</param>
        void RegisterInteractionRegion(InteractionRegion region);

        /// <summary>
        /// Sets an interaction regions.
        /// </summary>
        /// <param name="region">The IInteractionRegion that will be set on the device.</param>
        /// <param name="dwellTimeMilliSeconds">If not zero, it defines the dwell time for this particular interaction region.</param>
        void RegisterInteractionRegion(InteractionRegion region, long dwellTimeMilliSeconds);

        /// <summary>
        /// Sets a pause region. The wrapper will fire an OnInteractionRegionActivate event with this region 
        /// even if the interaction mode is set to Paused. Furthermore, the minimum hardware dwell time is set,
        /// so that there is no further triggering if the gaze is resting on the region.
        /// </summary>
        /// <param name="name">The region's name.</param>
        void RegisterPauseRegion(string name);

        /// <summary>
        /// Deletes all pause regions.
        /// </summary>
        void ClearAllPauseRegions();

        /// <summary>
        /// Checks if a specific windowsControlMode is supported.
        /// </summary>
        bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlMode);

        /// <summary>
        /// Sets the prevent reselection flag
        /// </summary>
        /// <param name="preventReselection">If true  reselection gets prevented </param>
        void SetPreventReselection(bool preventReselection);

        /// <summary>
        /// Set the dwell time
        /// </summary>
        /// <param name="dwellTime"></param>
        void UpdateInteractionRegionDwellTime(int dwellTime);

        /// <summary>
        /// Show PreventReselectionRegion
        /// </summary>
        bool ShowPreventReselectionRegion();

        /// <summary>
        /// Starts calibration process and saves result into temporary file.
        /// </summary>
        void DoCalibrationAndSaveResultIntoTemporaryFile();

        /// <summary>
        /// Removes the temporary calibration profile.
        /// </summary>
        void RemoveTemporaryCalibrationProfile();

        /// <summary>
        /// Gets a value indicating whether blink as an activation method is supported. Always false for peltemex devices.
        /// </summary>
        bool IsBlinkActivationSupported();

        /// <summary>
        /// Opens the settings application.
        /// </summary>
        void OpenSettingsApplication();

        /// <summary>
        /// Disposes the EyeControlWrapper.
        /// </summary>
        void Destroy();
        #endregion
    }
}
