/*
 * Listed button type with one slot per output device, whose default command is
 * SetDeviceMasterVolumeCommand. Pressing it sets the device at its list index to a stored volume.
 * Visibility and setup text come from DeviceMasterVolumeButtonTypeBase.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Sound.Properties;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
    class SetDeviceMasterVolumeButtonType : DeviceMasterVolumeButtonTypeBase
    {
		public SetDeviceMasterVolumeButtonType()
			: base(ButtonTypeID, SoundResources.SetDeviceMasterVolumeButtonTypeName, SoundResources.SetDeviceMasterVolumeButtonTypeDescription,
					SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
            IsList = true;
            DefaultCommands = new List<String>();
            DefaultCommands.Add(SetDeviceMasterVolumeCommand.CommandID);
        }

		public const string ButtonTypeID = "{DEE61AB2-D145-48BE-8ADB-4C5444A6D3A5}";
    }
}
