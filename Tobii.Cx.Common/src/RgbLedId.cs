using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  /// <summary>
  /// One bit per LED; All is 0x3.
  /// </summary>
  [Flags, DataContract]
  public enum RgbLedId
  {
    // NOTE! A similar set of enums exist in PowerBoardLib
    // If it's needed to chagne the values, please make sure the set of enums in PowerBoardLib
    // are also adjusted accordingly
    #region Enums
    [EnumMember]
    None = 0x0,
    [EnumMember]
    Led1 = 0x1,
    [EnumMember]
    Led2 = 0x2,
    [EnumMember]
    All = Led1 | Led2,
    #endregion // Enums
  }
}
