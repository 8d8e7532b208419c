/*
 * Shared base for the increase, decrease and set device volume button types. In the setup view it
 * leaves normal text unlocked and shows the type name with a 1-based slot number. At runtime it
 * updates only visibility, using the document's decision for the button's list index.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	abstract class DeviceMasterVolumeButtonTypeBase : PluginButtonTypeClass<SoundPlugin>
	{
		protected DeviceMasterVolumeButtonTypeBase(string buttonId, string name, string description, string pluginName, string subgroup)
 			: base(buttonId, name, description, pluginName, subgroup)
		{
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.LockNormalText = false;
                // Slots are shown 1-based, so ListIndex 0 displays as "Name 1".
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
            }
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// Only visibility changes here; the button's text is never written by these types
				// at runtime.
				button.Visible = Document.GetButtonVisibility(button.ButtonType.ListIndex);
			}
		}
    }
}
