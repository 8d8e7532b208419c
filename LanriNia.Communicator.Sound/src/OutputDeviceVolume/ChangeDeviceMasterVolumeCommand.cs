/*
 * Moves the volume of the output device at the pressed button's list index by a stored step, for
 * the increase and decrease device volume buttons. The step is kept in the properties list under
 * VolumeChangeProperty and defaults to 20 when absent. ShowDialog edits the step through
 * ChangeDeviceMasterVolumeDialog, and GetDetails prints it. Execute adds the step for the increase
 * type and subtracts it for the decrease type. It does nothing when no button is pressed or the
 * pressed button is of another type.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	

    class ChangeDeviceMasterVolumeCommand : PluginCommandClass<SoundPlugin>
	{
		public ChangeDeviceMasterVolumeCommand()
			: base(CommandID, SoundResources.ChangeDeviceMasterVolumeCommandName,
					SoundResources.ChangeDeviceMasterVolumeCommandDescription, SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
			// This list is also the guard Execute checks, so a button type must be added here
			// before the command reacts to it.
			ConnectedButtonTypeIDs = new List<string>();
			ConnectedButtonTypeIDs.Add(IncreaseDeviceMasterVolumeButtonType.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(DecreaseDeviceMasterVolumeButtonType.ButtonTypeID);
			ButtonOnlyCommand = true;

            HasDialog = true;
		}

        public const string CommandID = "{8F6E1F8B-CAB3-41A4-8392-36824BD9C109}";

        public const string VolumeChangeProperty = "VolumeChange";

        const int DefaultVolumeChange = 20;

        public override void Execute(List<IProperty> properties)
		{			
			DisplayButton button = Plugin.DisplayDocument.PressedButton;

            // With no stored property the step is 20, so increase passes +20 and decrease passes
            // -20 to ChangeDeviceVolume.
            int parameter = GetPropertyValue(properties, VolumeChangeProperty, DefaultVolumeChange);
			if (button != null && ConnectedButtonTypeIDs.Contains(button.ButtonType.ButtonTypeID))
			{				
                if (button.ButtonType.ButtonTypeID == IncreaseDeviceMasterVolumeButtonType.ButtonTypeID)
                {
                    Document.ChangeDeviceVolume(button.ButtonType.ListIndex, parameter);
                }
                else if (button.ButtonType.ButtonTypeID == DecreaseDeviceMasterVolumeButtonType.ButtonTypeID)
                {
                    // The same positive step is negated for the decrease type; a step of 15
                    // becomes -15.
                    Document.ChangeDeviceVolume(button.ButtonType.ListIndex, -1 * parameter);
                }
			}
		}

        public override bool ShowDialog(List<IProperty> properties)
        {
            ChangeDeviceMasterVolumeDialog dialog = new ChangeDeviceMasterVolumeDialog();
            dialog.DialogText = Name;

            // Any failure reading the stored value is swallowed, and the dialog keeps the text box
            // as the designer set it.
            try
            {
                //sets the dialog value to match existing values
                dialog.VolumeChange = GetPropertyValue(properties, VolumeChangeProperty, DefaultVolumeChange);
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

            // The list was cleared just before this, so exactly one VolumeChange entry remains,
            // stored as text.
            properties.Add(new PropertyClass(VolumeChangeProperty, dialog.VolumeChange.ToString()));

            return true;

        }

        public override string GetDetails(List<IProperty> properties)
        {
            // The details text is the volume-change label followed by the step, for example the
            // label plus "20".
            return SoundResources.VolumeChange + GetPropertyValue(properties, VolumeChangeProperty, DefaultVolumeChange).ToString();
        }
	}
}
