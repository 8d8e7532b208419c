/*
 * Command that replaces both players of the current game with human or computer players, then
 * starts a new game with them. ShowDialog collects the choice through AssignPlayerCommandDialog
 * and stores it as the integer text of a PlayerAssignment value. Execute and GetDetails read that
 * property back, falling back to PlayerVSComputer when it is absent. The players share the colors
 * that BoardButtonType loaded into Document.Handler.
 */
using System;
using LanriNia.Communicator.PluginBase;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.TicTacToe.Properties;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// Command for assigning human or computer players.
	/// </summary>
	public class AssignPlayersCommand : PluginCommandClass<TicTacToePlugin>
	{
		// ID of command.
		public const string CommandID = "{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}";

		// This command defines the following properties: 
		public const string PlayerAssignmentProperty = "PlayerAssignment";

		/// <summary>
		/// Fallback for every read of the property (Execute, ShowDialog and GetDetails), so a
		/// command saved without arguments behaves as human versus computer.
		/// </summary>
		private const PlayerAssignment DefaultPlayerAssignment = PlayerAssignment.PlayerVSComputer;

		// Enum used for the players assignment property of the command dialog
		public enum PlayerAssignment
		{
			/// <summary>
			/// These numbers are what gets persisted, because ShowDialog stores the int cast as
			/// text; renumbering them changes the meaning of saved commands.
			/// </summary>
			PlayerVSPlayer = 1,
			PlayerVSComputer = 2,
			ComputerVSComputer = 3
		}

		public AssignPlayersCommand() 
			: base(CommandID, 
			TicTacToeRes.AssignPlayersCommandName, 
			TicTacToeRes.AssignPlayersCommandDescription,
            TicTacToeRes.TicTacToeMainGroup,
            TicTacToeRes.CommandGroup)
		{
			// Marks the command as having a dialog, matching the ShowDialog override below.
			base.HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
            // Reset is called before the Game check, so the handler is reset even when no game
            // exists yet.
            Document.Handler.Reset();

            // Game stays null until BoardButtonType.UpdateButton builds it, or permanently if the
            // default player values are not a 1/2 combination; in that case only the reset
            // happens.
            if (Document.Handler.Game != null)
            {
                // The stored number is cast straight to the enum; a value such as 4 matches no
                // case below, leaves the current players in place, and still starts a new game.
                PlayerAssignment playerAssignment = (PlayerAssignment)GetPropertyValue(properties, PlayerAssignmentProperty, (int)DefaultPlayerAssignment);

                switch (playerAssignment)
                {
                    case PlayerAssignment.PlayerVSPlayer:
                        {
                            // Both humans get the two-player name template filled with their seat
                            // number, e.g. seat 1 gives PlayerName2P formatted with 1.
                            Document.Handler.Game.Player1 = new Engine.HumanPlayer(
                                string.Format(TicTacToeRes.PlayerName2P, 1),
                                Engine.PlayerID.FirstPlayer,
                                Document.Handler.PlayerOneColor);
                            Document.Handler.Game.Player2 = new Engine.HumanPlayer(
                                string.Format(TicTacToeRes.PlayerName2P, 2),
                                Engine.PlayerID.SecondPlayer,
                                Document.Handler.PlayerTwoColor);
                        }
						break;
					case PlayerAssignment.PlayerVSComputer:
						{
							// In this mode the human always takes the first seat and the computer
							// the second; the button defaults can also build the reverse, but this
							// command cannot.
							Document.Handler.Game.Player1 = new Engine.HumanPlayer(
                                TicTacToeRes.PlayerName1P,
                                Engine.PlayerID.FirstPlayer,
                                Document.Handler.PlayerOneColor);
							Document.Handler.Game.Player2 = new Engine.ComputerPlayer(
                                TicTacToeRes.ComputerPlayerName1P,
                                Engine.PlayerID.SecondPlayer,
                                Document.Handler.PlayerTwoColor);
						}
						break;
					case PlayerAssignment.ComputerVSComputer:
						{
							Document.Handler.Game.Player1 = new Engine.ComputerPlayer(
                                string.Format(TicTacToeRes.ComputerPlayerName2P, 1),
                                Engine.PlayerID.FirstPlayer,
                                Document.Handler.PlayerOneColor);
							Document.Handler.Game.Player2 = new Engine.ComputerPlayer(
                                string.Format(TicTacToeRes.ComputerPlayerName2P, 2),
                                Engine.PlayerID.SecondPlayer,
                                Document.Handler.PlayerTwoColor);
						}
						break;
				}

				try
				{
					// A new game is started so the freshly assigned players take effect at once;
					// any exception it throws is caught and ignored, so Execute always returns
					// normally.
					Engine.NewGameCommand newGamecommand = new Engine.NewGameCommand();
					newGamecommand.Execute(Document.Handler.Game);
				}
				catch(Exception)
				{

				}
			}
		}
	
		public override bool ShowDialog(List<IProperty> properties)
		{
			AssignPlayerCommandDialog dialog = new AssignPlayerCommandDialog();
			dialog.DialogText = Name;
			// Preselects the stored assignment, or PlayerVSComputer when none is stored.
			dialog.PlayerAssignment = (PlayerAssignment)(GetPropertyValue(properties, AssignPlayersCommand.PlayerAssignmentProperty, (int)DefaultPlayerAssignment));

			// On Cancel the properties list is left exactly as it was and false is returned.
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			// Store values
			properties.Clear();
			// After the list is cleared, it holds only this one entry, e.g. PlayerVSComputer is
			// stored as "2".
			properties.Add(new PropertyClass(AssignPlayersCommand.PlayerAssignmentProperty, ((int)(dialog.PlayerAssignment)).ToString()));

			// Command has arguments.
			return true;
		}
	
		/// <summary>
		/// Builds a one-line summary by putting the same two player names that Execute would assign
		/// into the AssignPlayersArgumentDescription template.
		/// </summary>
		public override string GetDetails(List<IProperty> properties)
		{
			PlayerAssignment playerAssignment = (PlayerAssignment)GetPropertyValue(properties, PlayerAssignmentProperty, (int)DefaultPlayerAssignment);
			switch(playerAssignment)
			{
				case PlayerAssignment.PlayerVSPlayer:
                    return string.Format(TicTacToeRes.AssignPlayersArgumentDescription, string.Format(TicTacToeRes.PlayerName2P, 1), string.Format(TicTacToeRes.PlayerName2P, 2));
				case PlayerAssignment.PlayerVSComputer:
                    return string.Format(TicTacToeRes.AssignPlayersArgumentDescription, TicTacToeRes.PlayerName1P, TicTacToeRes.ComputerPlayerName1P);
				case PlayerAssignment.ComputerVSComputer:
                    return string.Format(TicTacToeRes.AssignPlayersArgumentDescription, string.Format(TicTacToeRes.ComputerPlayerName2P, 1), string.Format(TicTacToeRes.ComputerPlayerName2P, 2));
			}

            // Reached only for a stored number outside 1 to 3.
            return "Illegal parameter";
		}
	}
}
