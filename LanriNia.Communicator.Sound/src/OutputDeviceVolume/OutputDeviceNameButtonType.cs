/*
 * Labels each listed slot with the name of the output device at its list index. UpdateButton
 * applies visibility from the document first and returns before touching the text when the slot is
 * hidden. The setup view locks the text and shows the type name with a 1-based slot number.
 * ScrollVolumeButtonsCommand uses this type as its scroll view reference.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	public class OutputDeviceNameButtonType : PluginButtonTypeClass<SoundPlugin>
	{
		public OutputDeviceNameButtonType()
			: base(ButtonTypeID, SoundResources.PlaybackDeviceNameButtonTypeName, SoundResources.PlaybackDeviceNameButtonTypeDescription,
					SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
			IsList = true;
		}

		public const string ButtonTypeID = "{0180772D-AA33-4DB9-A70A-1EE16427493E}";


		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				bool visible = Document.GetButtonVisibility(button.ButtonType.ListIndex);
                button.Visible = visible;
				// A hidden slot keeps whatever text it had, since the name lookup is skipped.
				if (!visible)
					return;

				button.TextObject.Text = Document.GetOutputDeviceName(button.ButtonType.ListIndex);
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.LockNormalText = true;
				// ListIndex 2 displays as "Name 3" in the setup view.
				button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
			}
		}
	}
}
