using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  /// <summary>
  /// Single-bit flags that combine; All is 0x3F. Bit values match LicHardwareFlags one for one.
  /// </summary>
  [DataContract, Flags]
  public enum HwModules
  {
    None      = 0x00,
    [EnumMember]
    GPS       = 0x01,
    [EnumMember]
    GSM       = 0x02,
    [EnumMember]
    WLAN      = 0x04,
    [EnumMember]
    IR        = 0x08,
    [EnumMember]
    Bluetooth = 0x10,
    [EnumMember]
    Joystick  = 0x20,
    [EnumMember]
    All       = GPS | GSM | WLAN | IR | Bluetooth | Joystick
    // future flags can be added, just use a left shifted int
  }
}
