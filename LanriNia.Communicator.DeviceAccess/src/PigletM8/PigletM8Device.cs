/*
 * Represents the PigletM8 device type: it hands a WMI LCD backlight and nulls to the base
 * constructor, and reports Communicator as its only enabled feature.
 */
namespace LanriNia.Communicator.DeviceAccess.PigletM8
{
    using Util;
    using LanriNia.Communicator.DeviceAccess.GenericPC;

    public class PigletM8Device : Device
    {
        internal PigletM8Device()
            : base(DeviceType.PigletM8, WmiLcdBacklight.Create(), null, null, null, null, null,
                   null, null, null, null)
        {
        }

        public override bool IsFeatureEnabled(Feature feature)
        {
            switch (feature)
            {
                case Feature.Communicator:
                    return true;
            }

            // Any feature other than Communicator reaches this line and is reported as disabled.
            return false;
        }
    }
}
