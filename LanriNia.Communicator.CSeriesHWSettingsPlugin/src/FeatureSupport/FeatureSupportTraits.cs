using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.DeviceAccess;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    /// <summary>
    /// A feature of the device (<see cref="DeviceAccess.Feature"/>) as the feature support button
    /// and its form show it: its name and whether the device supports it.
    /// </summary>
    internal class FeatureSupportTraits
    {
        internal FeatureSupportTraits(Feature feature)
        {
            Feature = feature;
        }

        /// <summary>Every feature the device can be asked about.</summary>
        internal static IEnumerable<FeatureSupportTraits> All
        {
            get
            {
                return Enum.GetValues(typeof(Feature)).Cast<Feature>()
                    .Where(feature => feature != Feature.None)
                    .Select(feature => new FeatureSupportTraits(feature));
            }
        }

        internal Feature Feature { get; private set; }

        internal string Name
        {
            get { return Feature.ToString(); }
        }

        internal bool Supported
        {
            get { return Device.Instance.IsFeatureEnabled(Feature); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
