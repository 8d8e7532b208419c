using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  /// <summary>
  /// Switch 1 uses the low nibble and switch 2 the high nibble; All is 0x33.
  /// </summary>
  [DataContract, Flags]
  public enum PowerSwitchRouting
  {
    // NOTE! A similar set of enums exist in PowerBoardLib
    // If it's needed to chagne the values, please make sure the set of enums in PowerBoardLib
    // are also adjusted accordingly
    #region Enums
    [EnumMember]
    None = 0x00,
    [EnumMember]
    UseSwitch1AsPowerUp = 0x01,
    [EnumMember]
    UseSwitch1AsPowerDown = 0x02,
    [EnumMember]
    UseSwitch2AsPowerUp = 0x10,
    [EnumMember]
    UseSwitch2AsPowerDown = 0x20,
    /// <summary>
    /// Enable/disable all
    /// </summary>
    [EnumMember]
    All = UseSwitch1AsPowerUp | UseSwitch1AsPowerDown | UseSwitch2AsPowerUp | UseSwitch2AsPowerDown,
    #endregion // Enums
  }
}
