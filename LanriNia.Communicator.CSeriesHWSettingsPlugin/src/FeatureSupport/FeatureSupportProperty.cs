using System;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    /// <summary>
    /// A button property holding a feature by its name; a missing or unknown name reads as the
    /// first feature.
    /// </summary>
    internal class FeatureSupportProperty : IButtonProperty<FeatureSupportTraits>
    {
        private readonly string _name;

        internal FeatureSupportProperty(string name)
        {
            _name = name;
        }

        public FeatureSupportTraits GetValue(IPropertyCollection properties)
        {
            string value = properties.GetValue(_name);
            Feature feature;
            if (value == null || !Enum.TryParse(value, out feature) || feature == Feature.None)
            {
                feature = Feature.EyeTracker;
            }
            return new FeatureSupportTraits(feature);
        }

        public void SetValue(IPropertyCollection properties, FeatureSupportTraits value)
        {
            properties.SetValue(_name, value.Feature.ToString());
        }
    }
}
