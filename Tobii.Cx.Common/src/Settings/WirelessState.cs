/*
 * Wireless settings kept inside PowerBoardSettings: flight mode and GSM switch states plus the
 * radio states to restore when flight mode ends.
 */
using System;

namespace Tobii.Cx.Common.Settings
{
  [Serializable]
  public class WirelessState
  {
    private FlightModeReturnState _flightModeReturnState = null;

    public bool FlightModeState
    {
      get; set;
    }
    public bool GsmState
    {
      get; set;
    }
    public FlightModeReturnState FlightModeReturnState
    {
      get
      {
        // Created lazily so readers never get null, even after null has been assigned.
        if (_flightModeReturnState == null)
            _flightModeReturnState = new FlightModeReturnState();

        return _flightModeReturnState;
      }
      set
      {
        _flightModeReturnState = value;
      }
    }
  }
}
