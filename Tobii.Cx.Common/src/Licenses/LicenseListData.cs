/*
 * Serializable record of one license: its code text and the hardware and application flags it
 * grants.
 */
using System.Runtime.Serialization;


namespace Tobii.Cx.Common.Licenses
{
    [DataContract]
    public class LicenseListData
    {
        [DataMember] public string licenseCode;
        [DataMember] public LicHardwareFlags licensedHardware;
        [DataMember] public LicApplicationFlags licensedApplications;
    }
}
