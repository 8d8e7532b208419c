using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using buttonprops = LanriNia.Communicator.PluginUtilities.ButtonProperties;
using Properties = LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    /// <summary>
    /// Copies whether the device supports the chosen feature ("True" or "False") to a variable.
    /// </summary>
    internal class CopyFeatureSupportToVariableCommand : DeviceCommand
    {
        public const string CommandID = "{3F20EB6D-E189-40FB-82FE-6E52D469F46E}";
        public const string VariableNameProperty = "Variable";

        private readonly FeatureSupportProperty _feature = new FeatureSupportProperty("Feature");

        public CopyFeatureSupportToVariableCommand()
            : base(CommandID, Properties.Resources.CopyFeatureSupportToVariableCommandName, Properties.Resources.CopyFeatureSupportToVariableCommandDescription,
                   Properties.Resources.SettingsGroupName, Properties.Resources.DeviceGroupName)
        {
            HasDialog = true;
        }

        public override void ExecuteHWCommand(List<IProperty> properties)
        {
            IGlobalVariable variable = Plugin.PluginHandler.GetOrCreateGlobalVariable(GetPropertyValue(properties, VariableNameProperty, ""));
            if (variable != null)
            {
                variable.Value = _feature.GetValue(new buttonprops.ListPropertyCollection(properties)).Supported.ToString();
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return _feature.GetValue(new buttonprops.ListPropertyCollection(properties)).Name + ", " + GetPropertyValue(properties, VariableNameProperty, "");
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new FeatureCommandDialog(true))
            {
                var collection = new buttonprops.ListPropertyCollection(properties);
                dialog.DialogText = Name;
                dialog.Feature = _feature.GetValue(collection);
                dialog.VariableName = GetPropertyValue(properties, VariableNameProperty, "");
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                _feature.SetValue(collection, dialog.Feature);
                collection.SetValue(VariableNameProperty, dialog.VariableName);
                return true;
            }
        }
    }
}
