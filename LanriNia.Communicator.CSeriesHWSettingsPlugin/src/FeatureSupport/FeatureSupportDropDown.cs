using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    /// <summary>
    /// Chooses one of the device's features.
    /// </summary>
    internal class FeatureSupportDropDown : TypedComboBox<FeatureSupportTraits>
    {
        internal void InitializeItems()
        {
            Items = FeatureSupportTraits.All;
        }
    }
}
