/*
 * Builds the generic PC device, passing only a WMI backlight controller, which is null where
 * brightness control is unavailable.
 */
namespace LanriNia.Communicator.DeviceAccess.GenericPC
{
    internal class Factory
    {
        internal static IDevice CreateGenericPcDevice()
        {
            return new Device(DeviceType.GenericPc, WmiLcdBacklight.Create());
        }
    }
}
