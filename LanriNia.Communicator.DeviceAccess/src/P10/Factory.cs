namespace LanriNia.Communicator.DeviceAccess.P10
{
    /// <summary>
    /// Factory for building the P10 device info class and instance
    /// </summary>
    internal class Factory
    {
        /// <summary>
        /// No backlight is passed here, unlike the generic PC device.
        /// </summary>
        internal static IDevice CreateDevice()
        {
            return new Device(DeviceType.P10);
        }
    }
}
