/*
 * Three WLan actions, which OnOffCommand stores as their integer text 0, 1 or 2.
 */
namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.WLan
{
    public enum WLanCommand
    {
        On = 0,
        Off = 1,
        Toggle = 2,
    }
}
