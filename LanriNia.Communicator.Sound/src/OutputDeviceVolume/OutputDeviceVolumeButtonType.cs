/*
 * Shows the volume of the output device at each listed slot's index. The checks run in a fixed
 * order. A hidden slot returns at once, and a muted device shows the muted text. If the document
 * reports a volume of -1, the label is emptied; otherwise the label reads "N%". The setup view
 * locks the text and shows the type name with a 1-based slot number.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	class OutputDeviceVolumeButtonType : PluginButtonTypeClass<SoundPlugin>
	{
		public OutputDeviceVolumeButtonType()
			: base(ButtonTypeID, SoundResources.PlaybackDeviceVolumeButtonTypeName, SoundResources.PlaybackDeviceVolumeButtonTypeDescription,
					SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
			IsList = true;
		}

		public const string ButtonTypeID = "{583C792E-17B9-4070-BA07-E037538C984B}";

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				bool visible = Document.GetButtonVisibility(button.ButtonType.ListIndex);
                button.Visible = visible;
				if (!visible)
					return;

				// Mute is checked before the volume is read, so a muted device shows the muted
				// text whatever its level.
				bool muted = Document.IsDeviceMuted(button.ButtonType.ListIndex);
				if (muted)
				{
					button.TextObject.Text = SoundResources.VolumeMuted;
					return;
				}

				int volume = Document.GetOutputDeviceVolume(button.ButtonType.ListIndex);
				// A volume of -1 from the document is treated as no reading and gives an empty
				// label.
				if (volume == -1)
				{
					button.TextObject.Text = "";
					return;
				}

				// A reported volume of 35 gives "35%".
				button.TextObject.Text = volume.ToString() + "%";
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.LockNormalText = true;
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
            }
		}
	}
}
