/*
 * A button type that writes the current song's name from the shared document into its display
 * button's text on each update. In the setup view it shows the fixed song name label instead and
 * locks the normal text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
	class MusicPlayerSongNameButtonType:PluginButtonTypeClass<MusicPlayerDocument>
	{

		public static string ButtonTypeID { get { return "{7D276DB4-5284-4a42-86B6-6744FE81BBF6}"; } }

		public MusicPlayerSongNameButtonType()
            : base(ButtonTypeID, MusicPlayerResources.MusicPlayerSongNameButtonName,
			MusicPlayerResources.MusicPlayerSongNameButtonInfo, MusicPlayerResources.ButtonGroupName,
			MusicPlayerResources.ButtonSubGroupSongInfoName)
		{
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button= Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			// SongName is read fresh on every update, so the button follows song changes only as
			// often as updates are made.
			button.TextObject.Text = Document.SongName;

		}
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// The setup text is applied only when the ID resolves to a button.
			if (button != null)
			{
				button.FixedSetupViewText = MusicPlayerResources.SongName;
				button.LockNormalText = true;
			}
		}



	}
}
