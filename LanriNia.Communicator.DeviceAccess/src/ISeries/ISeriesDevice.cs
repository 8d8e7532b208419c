/*
 * Assembles the I-Series device from WmiLcdBacklight, the settings dialog and the I-Series
 * controllers, and answers feature queries from the service client's licensed options.
 */
using Tobii.ISeries.Client.DataTypes;
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal class ISeriesDevice : Device
	{
		internal ISeriesDevice()
			: base(DeviceType.ISeries, GenericPC.WmiLcdBacklight.Create(), null, new ISeriesSettingsDialog(),
				  new ISeriesCustomActionsController(), null, new ISeriesBlueTooth(ISeriesManager.Instance, new ISeriesBluetoothPort()),
				  new ISeriesEchoCancellationController(), new ISeriesSwitchController(),
				  new ISeriesTemperatureInformationController(), new ISeriesAudioJack())
		{
		}

		public override bool IsFeatureEnabled(Feature feature)
		{
			try
			{
                LicensedOptions options = ISeriesManager.Instance.LicensedOptions;
                // The feature's number is cast through ushort, keeping its low 16 bits, and
                // HasFlag needs every set bit licensed; a missing client or any exception reports
                // false.
                return options.HasFlag((LicensedOptions)(ushort)(int)feature);
			}
			catch (System.Exception ex)
			{
				Logger.Instance.Error("Exception caught while getting LicensedOptions: " + ex.Message);

				return false;
			}
		}
	}
}
