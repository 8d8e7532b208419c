/*
 * Listed button type with one slot per output device, whose default command is
 * ChangeDeviceMasterVolumeCommand. That command matches this type ID and raises the device volume
 * by its step. Visibility and setup text come from DeviceMasterVolumeButtonTypeBase.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Sound.Properties;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
    class IncreaseDeviceMasterVolumeButtonType : DeviceMasterVolumeButtonTypeBase
    {
		public IncreaseDeviceMasterVolumeButtonType()
			: base(ButtonTypeID, SoundResources.IncreaseDeviceMasterVolumeButtonTypeName, SoundResources.IncreaseDeviceMasterVolumeButtonTypeDescription,
					SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
            IsList = true;
            DefaultCommands = new List<String>();
            DefaultCommands.Add(ChangeDeviceMasterVolumeCommand.CommandID);
        }

		public const string ButtonTypeID = "{B99BC40B-2F43-4DFF-9607-75F664465215}";
    }
}
