using System;

namespace Tobii.ISeries.Client.DataTypes
{
    // To simplify for the calling application this enum is defined with the Flags attribute 
    // and could be used in binary operations, e.g: if(eyeTrackingOn = (options & LicensedOptions.EyeTracker))
    [Flags]
    public enum LicensedOptions : ushort
    {
        /// <summary>
        /// Each option is one bit, so several may be set at once; test with a bitwise AND against
        /// the option.
        /// </summary>
        None = 0,
        EyeTracker = 1 << 0,  // 1
        Bluetooth = 1 << 1,   // 2
        Wlan = 1 << 2,        // 4
        /// <summary>
        /// Shares the bit set but is not a licence, so it should not count as licensed.
        /// </summary>
        IR = 1 << 3,          // 8 (not a license)
        SpeechGeneratingDevice = 1 << 4, // 16
        Communicator = 1 << 5,  // 32
        Compass = 1 << 6, // 64
        Pdac = 1 << 7, // 128
        /// <summary>
        /// Bit 8 needs more than a byte, which is why the enum is ushort-backed.
        /// </summary>
        Communicator5 = 1 << 8 // 256
    }
}
