using System;
using System.Runtime.Serialization;


namespace Tobii.Cx.Common.Licenses
{
    /// <summary>
    /// Stored in a key as two base-35 characters, so combined flags must stay below 1225.
    /// </summary>
    [Flags]
    [DataContract]
    public enum LicApplicationFlags
    {
        // NOTE! This data is mirrored in the Keylib, and therefore should not be modified - just added!
        None = 0x00,
        [EnumMember] Ceres = 0x01,
        // future flags can be added, just use a left shifted int
    }
}
