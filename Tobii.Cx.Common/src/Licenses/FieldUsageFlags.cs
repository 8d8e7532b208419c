/*
 * Codes written into a license key's usage characters, telling GeneralLicense what each
 * two-character data field holds.
 */
using System;


namespace Tobii.Cx.Common.Licenses
{
    [Flags]
    public enum FieldUsageFlags
    {
        RandomValues = 10,
        HardwareEnabledFlags = 11,
        ApplicationEnabledFlags = 12,
        TrialTime = 13,
    }
}
