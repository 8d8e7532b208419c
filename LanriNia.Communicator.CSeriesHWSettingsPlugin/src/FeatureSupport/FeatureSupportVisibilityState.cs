/*
 * Two visibility choices for feature-support buttons: Show as 0 and Hide as 1.
 */
namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    internal enum FeatureSupportVisibilityState
    {
        Show = 0,
        Hide = 1,
    }
}
