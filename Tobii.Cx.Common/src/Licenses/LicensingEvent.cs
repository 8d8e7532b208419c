using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Licenses
{
  /// <summary>
  /// Values are implicit, None 0 and LicenseChanged 1. Inserting a member earlier renumbers the
  /// rest.
  /// </summary>
  [DataContract]
  public enum LicensingEvent
  {
    [EnumMember]
    // No event raised
    None,
    [EnumMember]
    // License changed. 
    LicenseChanged,
  }
}
