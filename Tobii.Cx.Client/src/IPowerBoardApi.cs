using System.Collections.Generic;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// Power board requests to the CX Server; completions arrive as PowerBoardEvent events.
    /// </summary>
    public interface IPowerBoardApi
    {
        HwModules GetAvailableModules();
        void RefreshSetting(PowerBoardSetting setting);
        void RefreshAllSettings(bool fromEEProm);
        void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings);
        void SetRgbLedValue(RgbLedId led, RgbLedState value);
        void SetLcdBacklight(LcdBacklightLevel level);
        void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters);
        void SetLcdMode(LcdMode mode);
        void SetLcdSuspendAllowed(bool allowed);
        void SetAudioChannel(AudioChannel channel);
        void SetHeadPhoneOutputEnabled(bool enabled);
        void SetFlightModeEnabled(bool enabled);
        void SetGsmEnabled(bool enabled);
        void GsmIgnite();
        void SetBlueToothEnabled(bool enabled);
        void SetGpsEnabled(bool enabled);
        void SetTiraEnabled(bool enabled);
        void SetJoystickEnabled(bool enabled);
        void SetWLanRfEnabled(bool enabled);
        void SetPowerSwitchRoute(PowerSwitchRouting routing);
        void SetFanMode(FanMode mode);
        void SetButtonBacklight(bool enabled);
        void SetTouchScreenEnabled(bool enabled);
        void StoreSettings();
        void RecallSettings();
        void ReadEEProm(int address);
        void WriteEEProm(int address, int data);
        void ReadAndClearPowerMeter();
        void SetExternalPowerEnabled(short mode);
        void PushResetButton();
        void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted);
        bool AudioLoopbackActive { get; set; }
        void SetMountedModeAllow(int value, bool permanent);
        void SetSpeakerOperationAllow(int value, bool permanent);
        void SetThermalManagementMode(ThermalManagementMode mode);
    }
}
