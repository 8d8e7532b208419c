namespace LanriNia.Communicator.CSeriesHWSettingsPlugin
{
    using System.Collections.Generic;
    using DeviceAccess;
    using PluginBase;
    using Properties;

    /// <summary>
    /// Opens the device's own options dialog; a device without one does nothing.
    /// </summary>
    internal class OpenDeviceOptions : DeviceCommand
    {
        public const string CommandID = "{D45534AE-8A66-4430-8592-1E0691C4CA58}";

        public OpenDeviceOptions()
            : base(CommandID, Resources.OpenDeviceOptionsCommandName, Resources.OpenDeviceOptionsCommandDescription,
                   Resources.SettingsGroupName, Resources.DeviceGroupName)
        {
        }

        public override void ExecuteHWCommand(List<IProperty> properties)
        {
            ISettingsDialog settingsDialog = Device.Instance.SettingsDialog;
            if (settingsDialog != null)
            {
                settingsDialog.ShowDialogForFeature(Feature.None);
            }
        }
    }
}
