/*
 * Caches the machine's battery device list for ten seconds and hands out single devices by
 * zero-based index. It returns null for indexes outside the list.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities.Power;

namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  public static class BatteryUtils
  {
    private const int _batteryFetchInstervalSeconds = 10;
    
    private static List<BatteryDevice> _batteryDevices;
    private static DateTime _lastBatteryDeviceFetch = DateTime.Now;

    private static List<BatteryDevice> GetBatteryDevices()
    {
      // A null list always triggers a refetch. Otherwise, a call 5 seconds after the last fetch
      // reuses the list, and a call 11 seconds after it refetches.
      if( _batteryDevices == null || DateTime.Now.AddSeconds( -_batteryFetchInstervalSeconds ) > _lastBatteryDeviceFetch )
      {
        _batteryDevices = DeviceManager.EnumerateBatteryDeviceInformationSet();
        _lastBatteryDeviceFetch = DateTime.Now;
      }

      return _batteryDevices;
    }

    public static BatteryDevice GetBatteryDevice( int batteryIndex )
    {
      List<BatteryDevice> devices = GetBatteryDevices();

      if( devices != null && batteryIndex >= 0 && devices.Count > batteryIndex )
        return devices[batteryIndex];

      return null;
    }
  }
}
