/*
 * Power board settings persisted as an XML file through the Settings base class. Loading always
 * yields an object: defaults replace a missing or unreadable file.
 */
using System;

namespace Tobii.Cx.Common.Settings
{
  [Serializable]
  public class PowerBoardSettings : Settings
  {
    private const string _settingsFilename = "PowerBoardSettings.xml";

    private WirelessState _wirelessState = null;

    public PowerBoardSettings() : base(_settingsFilename)
    {
    }

    public static PowerBoardSettings Deserialize()
    {
      // The base returns null for a missing or unparsable file, so a fresh default instance is
      // returned instead.
      return ((PowerBoardSettings)Settings.Deserialize(_settingsFilename)) ?? new PowerBoardSettings();
    }

    #region Wireless state
    public WirelessState WirelessState
    {
      get
      {
          // Created lazily so callers and the XML serializer never see null; assigning null is
          // undone on the next read.
          if (_wirelessState == null)
              _wirelessState = new WirelessState();

          return _wirelessState;
      }
      set { _wirelessState = value; }
    }
    #endregion //Wireless state 

  }
}
