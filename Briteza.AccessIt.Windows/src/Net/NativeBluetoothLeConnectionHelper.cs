/*
 * Reports BLE as available only when a default Bluetooth adapter exists, it supports Low Energy,
 * and a WMI query finds at least one Plug and Play device that uses the BthLEEnum service. Any
 * exception is written to the console and counts as unavailable.
 */
using System;
using System.Management;
using System.Threading.Tasks;

using Windows.Devices.Bluetooth;

using Briteza.AccessIt.Windows.Common;

namespace Briteza.AccessIt.Windows.Net
{
	public class NativeBluetoothLeConnectionHelper : IBluetoothLeConnectionHelper
	{
		public async Task<bool> IsBleAvailableAsync()
		{
			try
			{
				var defaultAdapter = await BluetoothAdapter.GetDefaultAsync();
				if (defaultAdapter == null)
				{
					return false;
				}
				if (!defaultAdapter.IsLowEnergySupported)
				{
					return false;
				}

				var searcher = new ManagementObjectSearcher(new SelectQuery("SELECT DeviceId FROM Win32_PnPEntity WHERE service='BthLEEnum'"));

				return searcher.Get().Count > 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				return false;
			}
		}
	}
}
