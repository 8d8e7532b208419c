/*
 * Severity levels for informational events, numbered in ascending order from Undefined to Fatal
 * for data contract serialization.
 */
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
  [DataContract]
  public enum InfoSeverity
  {
    [EnumMember]
    Undefined = 0,
    [EnumMember]
    Debugg = 1,
    [EnumMember]
    Info = 2,
    [EnumMember]
    Warning = 3,
    [EnumMember]
    Error = 4,
    [EnumMember]
    Fatal = 5
  }
}
