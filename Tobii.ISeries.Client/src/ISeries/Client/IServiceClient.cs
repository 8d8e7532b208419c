using System;
using Tobii.ISeries.Client.DataTypes;

namespace Tobii.ISeries.Client
{
    /// <summary>
    /// Contract for talking to the hardware service; state-change events let callers avoid polling,
    /// and Close ends the client's use of the service.
    /// </summary>
    public interface IServiceClient
    {
        /// <summary>
        /// Raised when the allowed state changes; read IsMountedModeEnabled afterwards for the
        /// current enabled value.
        /// </summary>
        event EventHandler<IsMountedModeAllowedChangedEventArgs> IsMountedModeAllowedChanged;
        event EventHandler<IsMountedModeEnabledChangedEventArgs> IsMountedModeEnabledChanged;
        event EventHandler<IsHeadphoneAttachedChangedEventArgs> IsHeadphoneAttachedChanged;
        /// <summary>
        /// Carries no data; read LicenseKey and LicensedOptions again after it fires.
        /// </summary>
        event EventHandler<EventArgs> LicenseChanged;
        /// <summary>
        /// Carries no data; compare TemperatureSensorValue with ShutdownTemperature for details.
        /// </summary>
        event EventHandler<EventArgs> CriticalTemperature;
        event EventHandler<IsEyeTrackerEnabledChangedEventArgs> IsEyeTrackerEnabledChanged;
        event EventHandler<IsSpeakerOperationAllowedChangedEventArgs> IsSpeakerOperationAllowedChanged;
        /// <summary>
        /// Carries the id passed to CreateNewCustomCommand.
        /// </summary>
        event EventHandler<CustomCommandTriggeredEventArgs> CustomCommandTriggered;
        event EventHandler<SwitchTriggeredEventArgs> SwitchTriggered;
        /// <summary>
        /// The Changing event comes before the Changed event for the same Bluetooth switch.
        /// </summary>
        event EventHandler<IsBluetoothEnabledChangingEventArgs> IsBluetoothEnabledChanging;
        event EventHandler<IsBluetoothEnabledChangedEventArgs> IsBluetoothEnabledChanged;
        event EventHandler<IsEchoCancellationEnabledChangedEventArgs> IsEchoCancellationEnabledChanged;
        event EventHandler<IsJackDetectEnabledStateChangedEventArgs> IsJackDetectEnabledChanged;
        event EventHandler<IsWlanEnabledStateChangedEventArgs> IsWlanEnabledChanged;

        string LicenseKey { get; }

        /// <summary>
        /// One or more of the LicensedOptions options as defined in <see cref="LicensedOptions"/>. 
        /// </summary>
        LicensedOptions LicensedOptions { get; }

        /// <summary>
        /// Chosen language pack as defined in <see cref="LanguagePack"/>.
        /// </summary>
        LanguagePack LanguagePack { get; }

        bool IsHeadphoneAttached { get; }

        int TemperatureSensorValue { get; }

        /// <summary>
        /// Returns whether the key was accepted; listen for LicenseChanged to refresh the licensed
        /// options.
        /// </summary>
        bool AddLicenseKey(string key);

        /// <summary>
        /// Returns the allowed mounted mode, allowed means that it's not possible to disable it due to low battery.
        /// However it's not possible to enable mounted mode just because it's allowed.
        /// After IsMountedModeAllowed changed event you need to call IsMountedModeEnabled to get the latest value.
        /// </summary>
        bool IsMountedModeAllowed { get; }

        bool IsEyeTrackerEnabled { get; }

        bool IsSpeakerOperationAllowed { get; }

        /// <summary>
        /// Returns the serial number from the hardware. If it's not possible to contact the hardware a null will be returned.
        /// </summary>
        string ProductSerialNumber { get; }

        /// <summary>
        /// Setters switch the hardware, and the matching Changed event reports the resulting state.
        /// </summary>
        bool IsBluetoothEnabled { set; get; }

        bool IsJackDetectEnabled { set; get; }

        bool IsWlanEnabled { get; set; }

        bool IsMicrophoneEnabled { get; set; }

        bool IsTouchEnabled { get; set; }

        bool IsIrEnabled { get; set; }

        bool IsFrontCameraEnabled { get; set; }

        bool IsBackCameraEnabled { get; set; }

        bool IsEchoCancellationEnabled { set; get; }

        /// <summary>
        /// Creates a new custom command and enables it to be triggered from the Tobii Control Center
        /// </summary>
        /// <param name="customCommandId">The custom command id that will be returned on the CustomCommandTriggered event</param>
        /// <param name="localizedName">The localized command name that will be displayed in the Tobii Control Center</param>
        /// <param name="localizedDescription">The localized command description that will be displayed in the Tobii Control Center</param>
        void CreateNewCustomCommand(Guid customCommandId, string localizedName, string localizedDescription);
        /// <summary>
        /// A double while TemperatureSensorValue is an int, so compare the two as doubles.
        /// </summary>
        double ShutdownTemperature { get; }

        bool IsMountedModeEnabled { get; }

        /// <summary>
        /// Show control center window
        /// </summary>
        /// <param name="maximizeWindow">True = maximize; False = show normal</param>
        void ShowControlCenter(bool maximizeWindow);

        /// <summary>
        /// Show control center window and navigate to specific section
        /// </summary>
        /// <param name="section">The section to show in control center window</param>
        /// <param name="maximizeWindow">True = maximize; False = show normal</param>
        void ShowControlCenterWithSection(ControlCenterSection section, bool maximizeWindow);

        /// <summary>
        /// Show the control center window as a child to an existing window
        /// </summary>
        /// <param name="parentHandle">The parent handle to show as a child in</param>
        /// <param name="maximizeWindow">True = maximize; False = show normal</param>
        void ShowControlCenterAsChild(IntPtr parentHandle, bool maximizeWindow);

        /// <summary>
        /// Show the control center window as a child to an existing window
        /// </summary>
        /// <param name="parentHandle">The parent handle to show as a child in</param>
        /// <param name="section">The section to show in control center window</param>
        /// <param name="maximizeWindow">True = maximize; False = show normal</param>
        void ShowControlCenterAsChildWithSection(IntPtr parentHandle, ControlCenterSection section, bool maximizeWindow);

        void Close();
        void ResetEC();
    }
}
