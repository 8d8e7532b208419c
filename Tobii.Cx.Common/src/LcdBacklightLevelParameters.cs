/*
 * Data contract struct that pairs one backlight level with three numeric values, serialized
 * together.
 */
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  [DataContract]
  public struct LcdBacklightLevelParameters
  {
    [DataMember]
    public LcdBacklightLevel Level;
    [DataMember]
    public byte A;
    [DataMember]
    public byte B;
    [DataMember]
    public int M;
  }
}
