/*
 * A button type that shows the current song's length, taken from the shared document, as the text
 * of its display button. In the setup view it shows the fixed song length label instead and locks
 * the normal text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
	class MusicPlayerSongLengthButtonType:PluginButtonTypeClass<MusicPlayerDocument>
	{
		public static string ButtonTypeID { get { return "{F5D17596-43D8-44be-9318-9DFC96D3E223}"; } }

		public MusicPlayerSongLengthButtonType()
            : base(ButtonTypeID, MusicPlayerResources.MusicPlayerSongLengthButtonName,
			MusicPlayerResources.MusicPlayerSongLengthButtoInfo, MusicPlayerResources.ButtonGroupName,
			MusicPlayerResources.ButtonSubGroupSongInfoName)
		{
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			// The text is overwritten on every update with whatever SongLength currently holds on
			// the document.
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			button.TextObject.Text = Document.SongLength;
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// The setup view is filled only when the ID resolves to a button.
			if (button != null)
			{
				button.FixedSetupViewText = MusicPlayerResources.SongLength;
				button.LockNormalText = true;
			}
		}


	}
}
