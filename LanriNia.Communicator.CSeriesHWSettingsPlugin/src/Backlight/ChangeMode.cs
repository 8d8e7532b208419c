/*
 * Enumerates three backlight change modes, with fixed values 0, 1 and 2.
 */
namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
    public enum ChangeMode
    {
        Absolute = 0,
        Increase = 1,
        Decrease = 2,
    }
}
