/*
 * Listed toggle-mute button type with one slot per output device. Its default command is named by
 * a literal ID string. At runtime only visibility is updated, from the document for the slot's
 * list index. The setup view leaves normal text unlocked and shows the type name with a 1-based
 * slot number.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	class ToggleMuteOutputDeviceButtonType : PluginButtonTypeClass<SoundPlugin>
	{
		public ToggleMuteOutputDeviceButtonType()
			: base(ButtonTypeID, SoundResources.ToggleMuteOutputDeviceButtonTypeName, SoundResources.ToggleMuteOutputDeviceButtonTypeDescription,
					SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
			IsList = true;
			DefaultCommands = new List<string>();
			// The default command is given as a literal ID rather than a constant, so a change to
			// that command's ID is not picked up here.
			DefaultCommands.Add("{4B79AE69-737A-41DB-A430-0F8583161AB5}");
		}

		public const string ButtonTypeID = "{8196229F-69F6-4C94-B7F0-FEE3B1577D5E}";

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// Unlike the name and volume display types, normal text is left unlocked for this
				// type.
				button.LockNormalText = false;
				button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
			}
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
                // Visibility is the only runtime update, so a hidden slot's button is simply not
                // shown.
                button.Visible = Document.GetButtonVisibility(button.ButtonType.ListIndex);
			}
		}
	}
}
