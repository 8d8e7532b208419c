/*
 * Sets the output device at the pressed button's list index to a stored absolute volume. The value
 * is kept under VolumeSetProperty and defaults to 50. ShowDialog reuses
 * ChangeDeviceMasterVolumeDialog and its 0 to 100 check, with the dialog's VolumeChange property
 * carrying the target value. GetDetails prints the value after the target label.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{


    class SetDeviceMasterVolumeCommand : PluginCommandClass<SoundPlugin>
    {
        public SetDeviceMasterVolumeCommand()
            : base(CommandID, SoundResources.SetDeviceMasterVolumeCommandName,
                    SoundResources.SetDeviceMasterVolumeCommandDescription, SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
        {
            ConnectedButtonTypeIDs = new List<string>();
            // Only one type is connected, so the inner type check in Execute passes whenever the
            // outer guard does.
            ConnectedButtonTypeIDs.Add(SetDeviceMasterVolumeButtonType.ButtonTypeID);
            ButtonOnlyCommand = true;

            HasDialog = true;
        }

        public const string CommandID = "{3783ED8C-E56A-43DD-AAE5-CD1908D194EE}";

        public const string VolumeSetProperty = "VolumeSet";

        const int DefaultVolumeSet = 50;

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;

            // With no stored property the target is 50, so the device is set to 50.
            int parameter = GetPropertyValue(properties, VolumeSetProperty, DefaultVolumeSet);
            if (button != null && ConnectedButtonTypeIDs.Contains(button.ButtonType.ButtonTypeID))
            {
                if (button.ButtonType.ButtonTypeID == SetDeviceMasterVolumeButtonType.ButtonTypeID)
                {
                    Document.SetDeviceVolume(button.ButtonType.ListIndex, parameter);
                }
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            ChangeDeviceMasterVolumeDialog dialog = new ChangeDeviceMasterVolumeDialog();
            dialog.DialogText = Name;

            // Any failure reading the stored value is swallowed, and the dialog opens with its
            // designer text.
            try
            {
                //sets the dialog value to match existing values
                dialog.VolumeChange = GetPropertyValue(properties, VolumeSetProperty, DefaultVolumeSet);
            }
            catch (Exception)
            {
            }

            // Cancel or close leaves the properties untouched and reports false.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            //set the properties based on the dialog requests
            properties.Clear();

            // The list was cleared just before this, so a single VolumeSet entry remains, stored
            // as text.
            properties.Add(new PropertyClass(VolumeSetProperty, dialog.VolumeChange.ToString()));

            return true;

        }

        public override string GetDetails(List<IProperty> properties)
        {
            return SoundResources.VolumeTarget + GetPropertyValue(properties, VolumeSetProperty, DefaultVolumeSet).ToString();
        }
    }
}
