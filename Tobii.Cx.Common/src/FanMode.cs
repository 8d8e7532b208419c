using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  /// <summary>
  /// Off is 0, so it is the default value of a FanMode.
  /// </summary>
  [DataContract]
  public enum FanMode
  {
    // NOTE! A similar set of enums exist in PowerBoardLib
    // If it's needed to chagne the values, please make sure the set of enums in PowerBoardLib
    // are also adjusted accordingly
    #region Enums
    [EnumMember]
    Off = 0,
    [EnumMember]
    On = 1,
    [EnumMember]
    Auto = 2,
    #endregion // Enums
  }
}
