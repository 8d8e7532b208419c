// Stand-in for the C-Series System Service's power board (a device service, not rebuilt): used when CX_SERVER_DUMMY is set.
using System.Collections.Generic;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Events;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// CxPowerBoardApiClientDummy: no board is reached; each setting command is answered with its
    /// completion event carrying the value that was sent, the way the service confirms it.
    /// </summary>
    public class CxPowerBoardApiClientDummy : ICxPowerBoardApi
    {
        private readonly CxPowerBoardApiCallback _callBack;

        public CxPowerBoardApiClientDummy(CxPowerBoardApiCallback callBack)
        {
            _callBack = callBack;
        }

        private void Complete(PowerBoardEventArgs e)
        {
            if (_callBack != null)
            {
                _callBack.TransmittEvent(e);
            }
        }

        public void Subscribe() { }
        public void UnSubscribe() { }
        public void RefreshSetting(PowerBoardSetting setting) { }
        public void RefreshAllSettings(bool fromEEProm) { }
        public void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings) { }
        public void StoreSettings() { }
        public void RecallSettings() { }
        public void ReadEEProm(int address) { }
        public void WriteEEProm(int address, int data) { }
        public void ReadAndClearPowerMeter() { }
        public void PushResetButton() { }
        public void GsmIgnite() { }
        public void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted) { }
        public HwModules GetAvailableModules() { return HwModules.None; }
        public bool AudioLoopbackActive { get; set; }

        public void SetRgbLedValue(RgbLedId led, RgbLedState value) { Complete(new RgbLedEventArgs(PowerBoardEvent.RgbLedValueCompleted, true, led, value)); }
        public void SetLcdBacklight(LcdBacklightLevel level) { Complete(new LcdBacklightLevelEventArgs(PowerBoardEvent.LcdBacklightCompleted, true, level)); }
        public void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters) { Complete(new LcdBacklightLevelParametersEventArgs(PowerBoardEvent.LcdBacklightParametersCompleted, true, parameters)); }
        public void SetLcdMode(LcdMode mode) { Complete(new LcdModeEventArgs(PowerBoardEvent.LcdModeCompleted, true, mode)); }
        public void SetLcdSuspendAllowed(bool allowed) { Complete(new LcdSuspendAllowedEventArgs(PowerBoardEvent.LcdSuspendAllowedCompleted, true, allowed)); }
        public void SetAudioChannel(AudioChannel channel) { Complete(new AudioChannelEventArgs(PowerBoardEvent.AudioChannelCompleted, true, channel)); }
        public void SetHeadPhoneOutputEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.HeadPhoneOutputEnabledCompleted, true, enabled)); }
        public void SetFlightModeEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.FlightModeEnabledCompleted, true, enabled)); }
        public void SetGsmEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.GsmEnabledCompleted, true, enabled)); }
        public void SetBlueToothEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.BlueToothEnabledCompleted, true, enabled)); }
        public void SetGpsEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.GpsEnabledCompleted, true, enabled)); }
        public void SetTiraEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.TiraEnabledCompleted, true, enabled)); }
        public void SetJoystickEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.JoystickEnabledCompleted, true, enabled)); }
        public void SetWLanRfEnabled(bool enabled) { Complete(new WLanRfEnabledEventArgs(PowerBoardEvent.WLanRfEnabledCompleted, true, enabled)); }
        public void SetPowerSwitchRoute(PowerSwitchRouting routing) { Complete(new PowerSwitchRoutingEventArgs(PowerBoardEvent.PowerSwithRouteCompleted, true, routing)); }
        public void SetFanMode(FanMode mode) { Complete(new FanModeEventArgs(PowerBoardEvent.FanModeCompleted, true, mode)); }
        public void SetButtonBacklight(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.ButtonBacklightCompleted, true, enabled)); }
        public void SetTouchScreenEnabled(bool enabled) { Complete(new EnabledEventArgs(PowerBoardEvent.TouchScreenEnabledCompleted, true, enabled)); }
        public void SetExternalPowerEnabled(short mode) { Complete(new ExternalPowerEventArgs(PowerBoardEvent.ExternalPowerEnabledCompleted, true, mode)); }
        public void SetMountedModeAllow(int value, bool permanent) { Complete(new IntEventArgs(PowerBoardEvent.MountedModeAllowCompleted, true, value)); }
        public void SetSpeakerOperationAllow(int value, bool permanent) { Complete(new IntEventArgs(PowerBoardEvent.SpeakerOperationAllowCompleted, true, value)); }
        public void SetThermalManagementMode(ThermalManagementMode mode) { Complete(new ThermalManagementModeEventArgs(PowerBoardEvent.ThermalManagementModeCompleted, true, mode)); }
    }
}
