/*
 * Unit models with a separate Unknown value, serialized as data contract members.
 */
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  [DataContract]
  public enum UnitType
  {
    [EnumMember]
    C8 = 0,
    [EnumMember]
    C12 = 1,
    [EnumMember]
    C15 = 2,
    [EnumMember]
    Unknown = 3
  }
}
