using System;
using System.Collections.Generic;

using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    /// <summary>
    /// This is intended to represent the States when there's no Eyetracking Module intalled
    /// or system has no Eyetracking module installed.
    /// This class is purely to achieve the None Eyetracking scenarios.
    /// </summary>
    public class EmptyEyeTrackingWrapper : IEyeControlWrapper
    {
        /// <summary>
        /// Raising every event here keeps the compiler from warning that the events are never used.
        /// In a constructor no handler can be attached yet, so none of these calls ever runs.
        /// </summary>
        public EmptyEyeTrackingWrapper()
        {
            if (OnInteractionRegionActivate != null) OnInteractionRegionActivate(this, null);
            if (OnInteractionRegionEnter != null) OnInteractionRegionEnter(this, null);
            if (OnInteractionRegionLeave != null) OnInteractionRegionLeave(this, null);
            if (OnTrackedEyeChanged != null) OnTrackedEyeChanged(this, new EyeChangedEventArgs(TrackedEye.None));
            if (OnEyeTrackerConnectionStateChanged != null) OnEyeTrackerConnectionStateChanged(this, false);
            if (OnRemovePreventReselectionRegion != null) OnRemovePreventReselectionRegion(this, -1);
            if (OnEyeTrackingSettingsChanged != null) OnEyeTrackingSettingsChanged(this, new EyeTrackingSettingChangedEventArgs(EyeTrackingSetting.Unknown));
            if (OnInteractionModeChanged != null) OnInteractionModeChanged(this, false);
            if (OnUserProfileSwitched != null) OnUserProfileSwitched();
            if (OnWindowsControlModeChanged != null) OnWindowsControlModeChanged();
        }

        // Public properties not in interface
        public bool IsInitialized
        { get { return false; } }

        /// <summary>
        /// Reports that no tracker is connected, so callers can take the no-eye-tracking path.
        /// </summary>
        public bool IsEyeTrackerConnected
        { get { return false; } }

        /// <summary>
        /// This and the other flags stay false, so features that need a tracker are never turned
        /// on.
        /// </summary>
        public bool IsTrackerIs4
        { get { return false; } }

        public bool HasDefaultCalibration
        { get { return false; } }
        
        // These settings are part of the IEyeControlWrapper interface,
        // but are not used by our Classic framework, since our 
        // setting classes store them directly
        public int DwellTimeInMilliSeconds
        { get; set; }

        /// <summary>
        /// Plain stored values with nothing behind them: a value set here is read back unchanged
        /// and affects nothing else.
        /// </summary>
        public int MaxBlinkTime
        { get; set; }

        public int MinBlinkTime
        { get; set; }

        public int SwitchPressDuration
        { get; set; }

        public int SwitchRepeatDuration
        { get; set; }

        public int FeedbackColorArgb
        { get; set; }

        public double FeedbackRadius
        { get; set; }

        public InteractionMode InteractionMode
        { get; set; }

        public ActivationMethod ActivationMethod
        { get; set; }

        public DwellFeedbackType DwellFeedbackType
        { get; set; }

        public StaticFeedbackType StaticFeedbackType
        { get; set; }

        public WindowsControlMode WindowsControlMode
        { get; set; }

        public bool TrackStatusWindowVisible
        { get; set; }

        /// <summary>
        /// Nothing in this class raises these events after construction, so subscribers never
        /// receive a callback.
        /// </summary>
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
        /// Launch Calibration
        /// </summary>
        public void DoCalibration()
        {
        }

        /// <summary>
        /// Set the Current User profile
        /// </summary>
        /// <param name="profileName"></param>
        public void SetCurrentUserProfile(string profileName)
        {
            
        }

        /// <summary>
        /// To be used only for calibrating a profile on the fly without specifying permanent profile
        /// </summary>
        /// <param name="profileName"></param>
        public void CreateUserProfile(string profileName)
        {            
        }

        /// <summary>
        /// To be used only for calibrating a profile on the fly without specifying permanent profile
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="temporaryProfileName"></param>
        public void CreateUserProfile(string profileName, string temporaryProfileName)
        {            
        }

        /// <summary>
        /// To be used only for calibrating a profile on the fly without specifying permanent profile
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="temporaryProfileName"></param>
        /// <param name="activationMethod"></param>
        public void CreateUserProfile(string profileName, string temporaryProfileName, ActivationMethod activationMethod)
        {            
        }

        /// <summary>
        /// Get the Current User profile
        /// </summary>
        /// <returns>string representing the Name of the Current Profile</returns>
        public string GetCurrentUserProfileName()
        {
            // An empty name rather than null, so callers can use the result without a null check.
            return string.Empty;
        }

        /// <summary>
        /// Get the Registered Profile Names.
        /// </summary>
        /// <returns>string array representing all the profile names.</returns>
        public string[] GetUserProfileNames()
        {
            // An empty array rather than null, so callers can loop over it directly.
            return new string[0];
        }

        public void EnableWindowsControl()
        {            
        }

        public void DisableWindowsControl()
        {
        }

        /// <summary>
        /// Always false, which matches EnableWindowsControl and ToggleWindowsControl doing nothing.
        /// </summary>
        public bool IsWindowsControlEnabled()
        {
            return false;
        }

        public void ToggleWindowsControl()
        {
        }

        public void SuppressWindowsControl(bool suppress)
        {
        }
     
        public void ClearAllInteractionRegions()
        {
        }

        public void SetInteractionRegions(List<InteractionRegion> regions)
        {
        }

        public void RegisterInteractionRegion(InteractionRegion region)
        {
        }

        public void RegisterInteractionRegion(InteractionRegion region, long dwellTimeMilliSeconds)
        {
        }       

        public void RegisterPauseRegion(string name)
        {
        }

        public void ClearAllPauseRegions()
        {          
        }

        /// <summary>
        /// Check if this version of Windows control supports a particular type of control
        /// </summary>
        /// <param name="windowsControlType"></param>
        /// <returns></returns>
        public bool IsWindowsControlTypeSupported(WindowsControlMode windowsControlType)
        {
            // Returns true for every mode, so mode checks pass even though enabling the mode has
            // no effect.
            return true;
        }

        public void SetPreventReselection(bool preventReselection)
        {
        }

        public void UpdateInteractionRegionDwellTime(int dwellTime)
        {
        }

        /// <summary>
        /// Always false: no region is ever held back from reselection here.
        /// </summary>
        public bool ShowPreventReselectionRegion()
        {
            return false;
        }

        public void DoCalibrationAndSaveResultIntoTemporaryFile()
        {
        }

        public void RemoveTemporaryCalibrationProfile()
        {
        }

        public bool IsBlinkActivationSupported()
        {
            // Always false, so blink activation is never offered without a tracker.
            return false;
        }

        public void OpenSettingsApplication()
        {
        }

        /// <summary>
        /// Nothing was acquired, so there is nothing to release.
        /// </summary>
        public void Destroy()
        {
        }
    }
}
