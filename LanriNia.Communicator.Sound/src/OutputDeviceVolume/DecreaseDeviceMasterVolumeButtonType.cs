/*
 * Listed button type with one slot per output device, whose default command is
 * ChangeDeviceMasterVolumeCommand. That command matches this type ID and lowers the device volume
 * by its step. Visibility and setup text come from DeviceMasterVolumeButtonTypeBase.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Sound.Properties;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
    class DecreaseDeviceMasterVolumeButtonType : DeviceMasterVolumeButtonTypeBase
    {
		public DecreaseDeviceMasterVolumeButtonType()
			: base(ButtonTypeID, SoundResources.DecreaseDeviceMasterVolumeButtonTypeName, SoundResources.DecreaseDeviceMasterVolumeButtonTypeDescription,
					SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
            IsList = true;
            DefaultCommands = new List<String>();
            DefaultCommands.Add(ChangeDeviceMasterVolumeCommand.CommandID);
        }

		public const string ButtonTypeID = "{A0E38551-CCC3-44E2-8C00-60EDD0F0DAFC}";
    }
}
