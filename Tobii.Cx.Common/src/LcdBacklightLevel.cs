using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  /// <summary>
  /// Zero-based: Level_N has value N − 1, so Level_1 is the default and Level_10 is 9.
  /// </summary>
  [DataContract]
  public enum LcdBacklightLevel
  {
    // NOTE! A similar set of enums exist in PowerBoardLib
    // If it's needed to chagne the values, please make sure the set of enums in PowerBoardLib
    // are also adjusted accordingly
    #region Enums
    [EnumMember]
    Level_1 = 0,
    [EnumMember]
    Level_2 = 1,
    [EnumMember]
    Level_3 = 2,
    [EnumMember]
    Level_4 = 3,
    [EnumMember]
    Level_5 = 4,
    [EnumMember]
    Level_6 = 5,
    [EnumMember]
    Level_7 = 6,
    [EnumMember]
    Level_8 = 7,
    [EnumMember]
    Level_9 = 8,
    [EnumMember]
    Level_10 = 9,
    #endregion // Enums
  }
}
