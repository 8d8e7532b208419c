/*
 * Reads and writes an ActivationType button property. Values maps each of the three types to the
 * name that CopyActivationTypeToVariableCommand also uses.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    class ActivationTypeProperty : EnumButtonProperty<ActivationType>
    {
        internal static readonly Dictionary<ActivationType, string> Values = new Dictionary<ActivationType, string>() {
            {ActivationType.Dwell, "Dwell"},
            {ActivationType.Switch, "Switch"},
            {ActivationType.Blink, "Blink"},
        };

        public ActivationTypeProperty(string name, ActivationType defaultValue )
            : base(name, defaultValue, Values) {}

        /// <summary>
        /// A stored integer takes priority over the name form. "1" is cast straight to
        /// ActivationType with no range check, while "Switch" goes on to the base lookup.
        /// </summary>
        public override ActivationType GetValue(IPropertyCollection properties)
        {
            string value = properties.GetValue(Name);
            int intVal;
            if (int.TryParse(value, out intVal)) {
                return (ActivationType)intVal;
            }
            return base.GetValue(properties);
        }
    }
}
