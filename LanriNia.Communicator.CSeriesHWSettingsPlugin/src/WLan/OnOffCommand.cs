/*
 * Defines a device command that switches the device's WLan on, off or to the opposite state,
 * configured through a dialog. The chosen action is kept as a single property named WLanCommand,
 * which holds the enum's integer as text. ShowDialog writes that property, and ExecuteHWCommand
 * and GetDetails read it. The constructor links four WLan button types to the command.
 */
using System.Collections.Generic;
using Utilities = LanriNia.Communicator.PluginUtilities;
using Properties = LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.DeviceAccess;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.WLan
{
    public class OnOffCommand : DeviceCommand
    {
        public const string CommandID = "{20FCE8B5-6E74-45d2-A30E-BD50465B5BF8}";
        public const string WLanCommandName = "WLanCommand";

        /// <summary>
        /// Initializes new instance of OnOffCommand class.
        /// </summary>
        public OnOffCommand()
            : base(CommandID, Properties.Resources.WLanOnOffCommandName, Properties.Resources.WLanOnOffCommandDescription,
                   Properties.Resources.SettingsGroupName, Properties.Resources.WLanGroupName)
        {
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(SelectableIfWLanOffButton.ButtonTypeID);
            ConnectedButtonTypeIDs.Add(SelectableIfWLanOnButton.ButtonTypeID);
            ConnectedButtonTypeIDs.Add(VisibleIfWLanOnButton.ButtonTypeID);
            ConnectedButtonTypeIDs.Add(VisibleIfWLanOffButton.ButtonTypeID);
        }

        public override void ExecuteHWCommand(List<IProperty> properties)
        {
            // On is passed as the fallback value when the property is absent.
            var command = (WLanCommand)GetPropertyValue(properties, WLanCommandName, (int)WLanCommand.On);

            IWLan wLan = Device.Instance.WLan;
            // Without a WLan interface on the device, the command does nothing.
            if (wLan != null)
            {
                if (command == WLanCommand.On)
                {
                    wLan.Enabled = true;
                }
                else if (command == WLanCommand.Off)
                {
                    wLan.Enabled = false;
                }
                else if (command == WLanCommand.Toggle)
                {
                    // Toggle reads the current state and writes its inverse, so enabled becomes
                    // disabled and the reverse.
                    wLan.Enabled = !wLan.Enabled;
                }
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string details = string.Empty;
            int command;
            // The "undef" fallback cannot parse as an integer, so a missing property yields empty
            // details, and numbers outside the enum also leave the text empty.
            if (int.TryParse(GetPropertyValue(properties, WLanCommandName, "undef"), out command))
            {
                var wlancommand = (WLanCommand)command;
                switch (wlancommand)
                {
                    case WLanCommand.On:
                        details = Properties.Resources.WLanOnOffCommandDetailsOn;
                        break;
                    case WLanCommand.Off:
                        details = Properties.Resources.WLanOnOffCommandDetailsOff;
                        break;
                    case WLanCommand.Toggle:
                        details = Properties.Resources.WLanOnOffCommandDetailsToggle;
                        break;
                }
            }
            return details;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new OnOffDialog())
            {
                dialog.DialogText = Name;
                int command;
                if (int.TryParse(GetPropertyValue(properties, WLanCommandName, "undef"), out command))
                {
                    // A missing or unparsable value leaves the dialog at its own initial
                    // selection.
                    dialog.Command = (WLanCommand)command;
                }

                System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK, the list is replaced by one entry; for example, Toggle is stored as
                    // "2". On cancel, the list stays untouched and false is returned.
                    properties.Clear();
                    properties.Add(new PropertyClass(WLanCommandName, ((int)dialog.Command).ToString()));
                }
                return (result == System.Windows.Forms.DialogResult.OK);
            }
        }
    }
}
