/*
 * Button type whose list of buttons draws the 3x3 board. The first UpdateButton call for any board
 * button lazily reads the colors and default player kinds from that button's plugin properties
 * into the shared Document.Handler, builds the Game and sets IsInitialized, after which
 * AssignPlayersCommand and StartCommand can act on the game. Every update then maps the button's
 * list position to a board cell and shows the occupying player's symbol in that player's color.
 * The setup view shows 1-based row and column labels instead.
 */
using System;

using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using System.Collections.Generic;
using LanriNia.Communicator.TicTacToe.Properties;

namespace LanriNia.Communicator.TicTacToe
{
    /// <summary>
    /// Button type used to display the tictactoe board.
    /// </summary>
    public class BoardButtonType : PluginButtonTypeClass<TicTacToePlugin>
    {
        // ID of button type.
        public const string ButtonTypeID = "{F91E20A0-7DB2-4cfa-A5AC-3920D7107909}";

        public BoardButtonType()
            :
            base(ButtonTypeID, 
            TicTacToeRes.BoardButtonTypeName, 
            TicTacToeRes.BoardButtonTypeDescription,
            TicTacToeRes.TicTacToeMainGroup,
            TicTacToeRes.ButtonTypeGroup)
        {
            // As a list type, each button carries a ListIndex, which selects the cell it shows.
            base.IsList = true;
            base.DefaultCommands = new List<string>();
            // Registers one default command by its ID for buttons of this type.
            base.DefaultCommands.Add("{3B690E46-4E96-4294-B717-54AED65D725F}");
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // An unknown button ID yields no button and the update does nothing.
            if (button != null)
            {
                // Only the first update reads the properties, so the values come from whichever
                // board button is updated first; later property changes are not reread while
                // IsInitialized stays true.
                if (!Document.Handler.IsInitialized)
                {
                    Document.Handler.PlayerOneColor = Convert.ToInt32(GetPluginPropertyValue(PropertyPlayerOneColor.PluginPropertyID, button));
                    Document.Handler.PlayerTwoColor = Convert.ToInt32(GetPluginPropertyValue(PropertyPlayerTwoColor.PluginPropertyID, button));
                    // Player kinds are numbers: 1 builds a human and 2 builds a computer. With the
                    // property defaults "1" and "2" this gives human versus computer.
                    Document.Handler.PlayerOne = Convert.ToInt32(GetPluginPropertyValue(PropertyDefaultPlayerOne.PluginPropertyID, button));
                    Document.Handler.PlayerTwo = Convert.ToInt32(GetPluginPropertyValue(PropertyDefaultPlayerTwo.PluginPropertyID, button));

                    // Set default Game, Player 1 = Human, Player 2 = Human
                    if (Document.Handler.PlayerOne == 1 && Document.Handler.PlayerTwo == 1)
                    {
                        Document.Handler.Game = new Engine.Game(
                            new Engine.HumanPlayer(
                                TicTacToeRes.PlayerName1P,
                                Engine.PlayerID.FirstPlayer,
                                Document.Handler.PlayerOneColor),
                            new Engine.HumanPlayer(
                                string.Format(TicTacToeRes.PlayerName2P, 2),
                                Engine.PlayerID.SecondPlayer,
                                Document.Handler.PlayerTwoColor));
                    }
                    else if (Document.Handler.PlayerOne == 1 && Document.Handler.PlayerTwo == 2)
                    {
                        Document.Handler.Game = new Engine.Game(
                            new Engine.HumanPlayer(
                                TicTacToeRes.PlayerName1P,
                                Engine.PlayerID.FirstPlayer,
                                Document.Handler.PlayerOneColor),
                            new Engine.ComputerPlayer(
                                TicTacToeRes.ComputerPlayerName1P,
                                Engine.PlayerID.SecondPlayer,
                                Document.Handler.PlayerTwoColor));
                    }
                    else if (Document.Handler.PlayerOne == 2 && Document.Handler.PlayerTwo == 1)
                    {
                        // Computer first and human second; the human still uses the one-player
                        // name.
                        Document.Handler.Game = new Engine.Game(
                            new Engine.ComputerPlayer(
                                TicTacToeRes.ComputerPlayerName1P,
                                Engine.PlayerID.FirstPlayer,
                                Document.Handler.PlayerOneColor),
                            new Engine.HumanPlayer(
                                TicTacToeRes.PlayerName1P,
                                Engine.PlayerID.SecondPlayer,
                                Document.Handler.PlayerTwoColor));
                    }
                    else if (Document.Handler.PlayerOne == 2 && Document.Handler.PlayerTwo == 2)
                    {
                        Document.Handler.Game = new Engine.Game(
                            new Engine.ComputerPlayer(
                                string.Format(TicTacToeRes.ComputerPlayerName2P, 1),
                                Engine.PlayerID.FirstPlayer,
                                Document.Handler.PlayerOneColor),
                            new Engine.ComputerPlayer(
                                string.Format(TicTacToeRes.ComputerPlayerName2P, 2),
                                Engine.PlayerID.SecondPlayer,
                                Document.Handler.PlayerTwoColor));
                    }

                    // Set even when no branch above matched, e.g. a kind of 3, which leaves Game
                    // null so no board button is drawn and the commands skip their work.
                    Document.Handler.IsInitialized = true;
                }

                if (Document.Handler.Game != null)
                {
                    int listIndex = button.ButtonType.ListIndex;
                    // Indices 0 to 8 map to the nine cells; any later list entry just shows "?".
                    if (listIndex < 9)
                    {
					    int height = Document.Handler.Game.Board.Height;
					    // Splits the index row-major by the board's second dimension, e.g. index 5
					    // with height 3 gives i = 1, j = 2.
					    int i = listIndex/height;
					    int j = listIndex%height;
					    UpdateButton(button, i, j);
                    }
                    else
                    {
                        button.TextObject.Text = "?";
                    }
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int listIndex = button.ButtonType.ListIndex;
                if (listIndex < 9)
                {
                    // Uses a fixed 3 instead of Board.Height, so labels can be shown before any
                    // Game exists; index 5 is labelled "2,3".
                    int i = listIndex / 3;
                    int j = listIndex % 3;
                    button.FixedSetupViewText = string.Format("{0},{1}", i + 1, j + 1);
                }
                else
                {
                    button.FixedSetupViewText = "?";
                }

                // Keeps the fixed setup text from being overwritten by the button's normal text.
                button.LockNormalText = true;
            }
        }

        /// <summary>
        /// Renders one cell; i indexes the first array dimension and j the second, matching
        /// Board.Cells.
        /// </summary>
        private void UpdateButton(DisplayButton button, int i, int j)
        {
			// An occupied cell shows its player's piece symbol as a one-character string in the
			// piece color. An empty cell gets empty text, and its color is left as it was.
			if(Document.Handler.Game.Board.Cells[i,j].IsOccupied())
			{
				Engine.PlayerID playerID = Document.Handler.Game.Board.Cells[i,j].OccupiedBy;
				char symbol = Document.Handler.Game.GetPlayer(playerID).Piece.Symbol;
				button.TextObject.Text = (new string(symbol, 1));
				button.TextObject.TextColor = Document.Handler.Game.GetPlayer(playerID).Piece.Color;
			}
			else
			{
                button.TextObject.Text = string.Empty;
			}
        }
    }
}
