/*
 * COM-visible facade whose properties and methods forward to DeviceAccess.Device.Instance;
 * disposing it uninitializes that shared device.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.Interop
{
	[ComVisible(true)]
	[Guid("E33D3702-4BC7-4D36-9ECF-716DADFCF695")]
	public class Device : IDevice
	{
		public DeviceType Type => DeviceInstance.Type;

        public ILcdBacklight LcdBacklight => DeviceInstance.LcdBacklight;

        public IWLan WLan => DeviceInstance.WLan;

        public ISettingsDialog SettingsDialog => DeviceInstance.SettingsDialog;

        public CustomActions.ICustomActionsHandler CustomActionsHandler => DeviceInstance.CustomActionsHandler;

        public IAudioLoopback AudioLoopback => DeviceInstance.AudioLoopback;

        public IBlueTooth BlueTooth => DeviceInstance.BlueTooth;

        public IEchoCancellationController EchoCancellationController => DeviceInstance.EchoCancellationController;

        public ISwitchHandler SwitchHandler => DeviceInstance.SwitchHandler;

        public ITemperatureHandler TemperatureHandler => DeviceInstance.TemperatureHandler;

        public IAudioJack AudioJack => DeviceInstance.AudioJack;

        /// <summary>
        /// Read on every member access, so callers reach whatever instance is current at that
        /// moment rather than one captured at construction.
        /// </summary>
        protected IDevice DeviceInstance => LanriNia.Communicator.DeviceAccess.Device.Instance;

        /// <summary>
        /// Disposal calls the static Device.Uninitialize rather than releasing anything held by
        /// this wrapper, which keeps no state of its own.
        /// </summary>
        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

        public bool IsFeatureEnabled(Feature feature)
        {
            return DeviceInstance.IsFeatureEnabled(feature);
        }

        public void Disconnect()
        {
            DeviceInstance.Disconnect();
        }

        public void InitializeCallbackThread()
        {
            DeviceInstance.InitializeCallbackThread();
        }

		/// <summary>
		/// Only the disposing path acts; a call with false does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				LanriNia.Communicator.DeviceAccess.Device.Uninitialize();
			}
		}		
	}
}
