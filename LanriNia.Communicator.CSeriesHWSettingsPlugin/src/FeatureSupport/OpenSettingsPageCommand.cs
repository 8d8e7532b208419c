using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.PluginBase;
using buttonprops = LanriNia.Communicator.PluginUtilities.ButtonProperties;
using Properties = LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    /// <summary>
    /// Opens the device's settings page for the chosen feature; a device without a settings
    /// dialog does nothing.
    /// </summary>
    internal class OpenSettingsPageCommand : DeviceCommand
    {
        public const string CommandID = "{2A450641-76CC-4FEA-BE5B-E4AB65B2AE8C}";

        private readonly FeatureSupportProperty _feature = new FeatureSupportProperty("Feature");

        public OpenSettingsPageCommand()
            : base(CommandID, Properties.Resources.OpenSettingsPageCommandName, Properties.Resources.OpenSettingsPageCommandDescription,
                   Properties.Resources.SettingsGroupName, Properties.Resources.DeviceGroupName)
        {
            HasDialog = true;
        }

        public override void ExecuteHWCommand(List<IProperty> properties)
        {
            ISettingsDialog settingsDialog = Device.Instance.SettingsDialog;
            if (settingsDialog != null)
            {
                settingsDialog.ShowDialogForFeature(_feature.GetValue(new buttonprops.ListPropertyCollection(properties)).Feature);
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return _feature.GetValue(new buttonprops.ListPropertyCollection(properties)).Name;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new FeatureCommandDialog(false))
            {
                var collection = new buttonprops.ListPropertyCollection(properties);
                dialog.DialogText = Name;
                dialog.Feature = _feature.GetValue(collection);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                _feature.SetValue(collection, dialog.Feature);
                return true;
            }
        }
    }
}
