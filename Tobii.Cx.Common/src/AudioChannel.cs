using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  [DataContract]
  public enum AudioChannel
  {
    // NOTE! A similar set of enums exist in PowerBoardLib
    // If it's needed to chagne the values, please make sure the set of enums in PowerBoardLib
    // are also adjusted accordingly
    #region Enums
    [EnumMember]
    Mute = 0,
    [EnumMember]
    Left = 1,
    [EnumMember]
    Right = 2,
    /// <summary>
    /// Stereo is 3, numerically Left | Right, though the enum has no Flags attribute.
    /// </summary>
    [EnumMember]
    Stereo = 3,
    #endregion // Enums
  }
}
