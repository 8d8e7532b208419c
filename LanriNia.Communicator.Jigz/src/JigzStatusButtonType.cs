/*
 * Draws the status button by mapping the game's current status to a localised text; in the setup
 * view it shows a fixed placeholder text instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Jigz
{
	internal class JigzStatusButtonType : PluginButtonTypeClass<JigzPlugin>
	{
		public static string ButtonTypeID
		{
			get { return "{D4EF0C96-3141-42c1-AA58-A0D5B7E6144B}"; }
		}

		public JigzStatusButtonType()
			: base(
			ButtonTypeID,
			LanriNia.Communicator.Jigz.Properties.JigzRes.JigzStatusButtonType,
			LanriNia.Communicator.Jigz.Properties.JigzRes.JigzStatusButtonTypeDescription,
			LanriNia.Communicator.Jigz.Properties.JigzRes.JigzMainGroup,
            LanriNia.Communicator.Jigz.Properties.JigzRes.PluginCommandHeader)
		{ }

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// Status is read at redraw time, and JigzGame requests this redraw after starts, moves
			// and status changes.
			JigzGame game = Document.JigzGame;

			if (button != null)
			{
				string strText = string.Empty;
				// Each of the four GameStatus values maps to its own resource string.
				if (game.Status == JigzGame.GameStatus.BOARD_NOT_SETUP_CORRECTLY)
				{
					strText = LanriNia.Communicator.Jigz.Properties.JigzRes.GameStatus_BoardNotSetupCorrectly;
				}
				else if (game.Status == JigzGame.GameStatus.VICTORY)
				{
					strText = LanriNia.Communicator.Jigz.Properties.JigzRes.GameStatus_Victory;
				}
				else if (game.Status == JigzGame.GameStatus.IN_PROGRESS)
				{
					strText = LanriNia.Communicator.Jigz.Properties.JigzRes.GameStatus_InProgress;
				}
				else if (game.Status == JigzGame.GameStatus.NOT_STARTED)
				{
					strText = LanriNia.Communicator.Jigz.Properties.JigzRes.GameStatus_NotStarted;
				}
				button.TextObject.Text = strText;

			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.FixedSetupViewText = LanriNia.Communicator.Jigz.Properties.JigzRes.JigzStatusTextSetupView;
				button.LockNormalText = true;
			}
		}
	}
}
