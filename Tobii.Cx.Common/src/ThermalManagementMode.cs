/*
 * Thermal management choice between portable and mounted use, serialized by number.
 */
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  [DataContract]
  public enum ThermalManagementMode
  {
    [EnumMember]
    Portable = 0,
    [EnumMember]
    Mounted = 1
  }
}
