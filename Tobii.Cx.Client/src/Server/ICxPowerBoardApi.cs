using System.Collections.Generic;
using System.ServiceModel;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client.Server
{
    /// <summary>
    /// Service contract of the C-Series System Service's power board API, as CxPowerBoardApiClient calls it.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICxPowerBoardApiCallback))]
    public interface ICxPowerBoardApi
    {
        [OperationContract] void Subscribe();
        [OperationContract] void UnSubscribe();
        [OperationContract] void RefreshSetting(PowerBoardSetting setting);
        [OperationContract] void RefreshAllSettings(bool fromEEProm);
        [OperationContract] void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings);
        [OperationContract] void SetRgbLedValue(RgbLedId led, RgbLedState value);
        [OperationContract] void SetLcdBacklight(LcdBacklightLevel level);
        [OperationContract] void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters);
        [OperationContract] void SetLcdMode(LcdMode mode);
        [OperationContract] void SetLcdSuspendAllowed(bool allowed);
        [OperationContract] void SetAudioChannel(AudioChannel channel);
        [OperationContract] void SetHeadPhoneOutputEnabled(bool enabled);
        [OperationContract] void SetFlightModeEnabled(bool enabled);
        [OperationContract] void SetGsmEnabled(bool enabled);
        [OperationContract] void GsmIgnite();
        [OperationContract] void SetBlueToothEnabled(bool enabled);
        [OperationContract] void SetGpsEnabled(bool enabled);
        [OperationContract] void SetTiraEnabled(bool enabled);
        [OperationContract] void SetJoystickEnabled(bool enabled);
        [OperationContract] void SetWLanRfEnabled(bool enabled);
        [OperationContract] void SetPowerSwitchRoute(PowerSwitchRouting routing);
        [OperationContract] void SetFanMode(FanMode mode);
        [OperationContract] void SetButtonBacklight(bool enabled);
        [OperationContract] void SetTouchScreenEnabled(bool enabled);
        [OperationContract] void StoreSettings();
        [OperationContract] void RecallSettings();
        [OperationContract] void ReadEEProm(int address);
        [OperationContract] void WriteEEProm(int address, int data);
        [OperationContract] void ReadAndClearPowerMeter();
        [OperationContract] void SetExternalPowerEnabled(short mode);
        [OperationContract] void PushResetButton();
        [OperationContract] HwModules GetAvailableModules();
        [OperationContract] void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted);
        bool AudioLoopbackActive { [OperationContract] get; [OperationContract] set; }
        [OperationContract] void SetMountedModeAllow(int value, bool permanent);
        [OperationContract] void SetSpeakerOperationAllow(int value, bool permanent);
        [OperationContract] void SetThermalManagementMode(ThermalManagementMode mode);
    }

    /// <summary>
    /// Callback contract: the service sends each power board completion event back to the client.
    /// </summary>
    public interface ICxPowerBoardApiCallback
    {
        [OperationContract(IsOneWay = true)]
        void TransmittEvent(PowerBoardEventArgs eventToTransmitt);
    }
}
