/*
 * Wraps a button's property list so its activation type can be read and written as a typed value
 * under the key "Type", with Dwell as the default.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    class ActivationTypeStatusButtonProperties
    {
        private readonly IPropertyCollection _properties;
        private readonly ActivationTypeProperty _activationType = new ActivationTypeProperty("Type", ActivationType.Dwell);

        internal ActivationTypeStatusButtonProperties(List<IProperty> properties)
        {
            _properties = new ListPropertyCollection(properties);
        }


        internal ActivationType ActivationType {
            // The value is parsed again on every read, and nothing is cached here.
            get { return _activationType.GetValue(_properties); }
            set { _activationType.SetValue(_properties, value); }
        }
    }
}
