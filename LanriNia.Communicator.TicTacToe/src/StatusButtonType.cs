/*
 * Shows the game status on a button: not started, whose turn it is, the winner, or a draw. The
 * text is recomputed from Document.Handler.Game on every update. In setup view the button shows a
 * fixed resource text instead.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using System.Collections.Generic;
using LanriNia.Communicator.TicTacToe.Properties;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// Button type used to display players and status.
	/// </summary>
	public class StatusButtonType : PluginButtonTypeClass<TicTacToePlugin>
	{
		// ID of button type.
		public const string ButtonTypeID = "{CDE3671E-BFA3-477a-B96C-49FB562AB7BA}";

		public StatusButtonType() :
            base(ButtonTypeID, 
            TicTacToeRes.StatusButtonTypeName, 
            TicTacToeRes.StatusButtonTypeDescription,
            TicTacToeRes.TicTacToeMainGroup,
            TicTacToeRes.ButtonTypeGroup)
		{
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// An unknown button ID yields no button and nothing is updated.
			if(button != null)
			{
				UpdateButton(button);
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if(button != null)
			{
				button.FixedSetupViewText = TicTacToeRes.StatusButtonSetupViewText;
				// Keeps the fixed setup text from being overwritten by the normal text.
				button.LockNormalText = true;
			}
		}

		private void UpdateButton(DisplayButton button)
		{
			// The text is chosen by testing the concrete state type; any state other than these
			// three falls through to empty text.
			if (Document.Handler.Game.State is Engine.NotStartedState)
			{
                button.TextObject.Text = TicTacToeRes.StatusButtonStateNotStarted;
			}
            else if (Document.Handler.Game.State is Engine.PlayerToPlayState)
            {
                // The state carries the PlayerID of the player whose turn it is, and the game
                // resolves it to that player's display name.
                Engine.PlayerID playerID = ((Engine.PlayerToPlayState)(Document.Handler.Game.State)).PlayerID;
                string playerName = Document.Handler.Game.GetPlayer(playerID).Name;
                button.TextObject.Text = string.Format(TicTacToeRes.StatusButtonStatePlayerToPlay, playerName);
            }
			else if (Document.Handler.Game.State is Engine.GameOverState)
			{
				Engine.PlayerID playerID = ((Engine.GameOverState)(Document.Handler.Game.State)).PlayerID;
                // A game-over state with no PlayerID is shown as a draw; otherwise that player is
                // named as the winner.
                if (playerID == null)
                {
                    button.TextObject.Text = TicTacToeRes.StatusButtonStateDraw;
                }
                else
                {
                    string playerName = Document.Handler.Game.GetPlayer(playerID).Name;
                    button.TextObject.Text = string.Format(TicTacToeRes.StatusButtonStatePlayerWon, playerName);
                }
			}
            else
            {
                button.TextObject.Text = string.Empty;
            }
		}
	}
}
