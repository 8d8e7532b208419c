/*
 * Data contract struct grouping four byte fields that together form one LED state.
 */
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
  [DataContract]
  public struct RgbLedState
  {
    [DataMember]
    public byte R;
    [DataMember]
    public byte G;
    [DataMember]
    public byte B;
    [DataMember]
    public byte I;
  }
}
