/*
 * Gives typed access to a button's raw property list. The feature is kept under the key "Feature",
 * and the visibility state is kept under "InvertVisibility" as the text "Show" or "Hide", with
 * Show passed as its default.
 */
using System.Collections.Generic;
using buttonprops = LanriNia.Communicator.PluginUtilities.ButtonProperties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    internal class FeatureSupportVisibilityButtonProperties
    {
        internal FeatureSupportVisibilityButtonProperties(List<IProperty> properties)
        {
            // Every getter and setter goes through this collection over the list passed in, so one
            // instance reads and writes one button's properties.
            _properties = new buttonprops.ListPropertyCollection(properties);
        }

        internal FeatureSupportTraits FeatureSupport
        {
            get { return _featureSupport.GetValue(_properties) ; }
            set { _featureSupport.SetValue(_properties, value); }
        }

        internal FeatureSupportVisibilityState VisibilityState
        {
            get { return _invertVisibility.GetValue(_properties); }
            set { _invertVisibility.SetValue(_properties, value); }
        }

        /// <summary>
        /// Maps each state to the text written for it in the property list.
        /// </summary>
        private static readonly Dictionary<FeatureSupportVisibilityState, string> FeatureVisibilityStateValues
            = new Dictionary<FeatureSupportVisibilityState, string> { 
                { FeatureSupportVisibilityState.Show, "Show" }, 
                { FeatureSupportVisibilityState.Hide, "Hide" } 
            };
        private readonly buttonprops.IPropertyCollection _properties;

        private readonly FeatureSupportProperty _featureSupport =
            new FeatureSupportProperty("Feature");

        private readonly buttonprops.EnumButtonProperty<FeatureSupportVisibilityState> _invertVisibility =
            new buttonprops.EnumButtonProperty<FeatureSupportVisibilityState>("InvertVisibility",
                FeatureSupportVisibilityState.Show, FeatureVisibilityStateValues);
    }
}
