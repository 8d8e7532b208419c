/*
 * Remembers whether Bluetooth, GSM and WLAN were enabled before flight mode, kept as part of the
 * XML settings.
 */
using System;

namespace Tobii.Cx.Common.Settings
{
  [Serializable]
  public class FlightModeReturnState
  {
    public bool BluetoothPriorToFlightMode
    {
      get; set;
    }
    public bool GSMPriorToFlightMode
    {
      get; set;
    }
    public bool WLanPriorToFlightMode
    {
      get; set;
    }
  }
}
