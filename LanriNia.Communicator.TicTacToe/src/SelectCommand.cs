/*
 * Turns a press on a board-cell button into a game action. If no game has started, any cell press
 * starts one; during a turn, the press becomes a move only when the player whose turn it is is
 * human. In any other state, such as game over, the press does nothing.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TicTacToe.Engine;
using LanriNia.Communicator.TicTacToe.Properties;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// Represents a command that is applied when a button is pushed.
	/// </summary>
    class SelectCommand : PluginCommandClass<TicTacToePlugin>
    {
        /// <summary>
        /// Fixed ID under which the plugin base registers this command.
        /// </summary>
        public const string CommandID = "{3B690E46-4E96-4294-B717-54AED65D725F}";

        public SelectCommand()
            : base(CommandID, TicTacToeRes.PlayCommandName,
                TicTacToeRes.PlayCommandDescription, TicTacToeRes.TicTacToeMainGroup, TicTacToeRes.CommandGroup)
        {
            /* Connect the templates to buttons. */
            ConnectedButtonTypeIDs = new System.Collections.Generic.List<string>();
            // Binds the command to the board-cell button type; Execute checks the same ID and
            // TicTacToeHandler refreshes buttons of that type.
            ConnectedButtonTypeIDs.Add("{F91E20A0-7DB2-4cfa-A5AC-3920D7107909}");
            ButtonOnlyCommand = true;
        }
        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            // Counted for every call, even when no cell button was pressed.
            ExecuteCount += 1;
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.PressedButton;

            if (button != null)
            {
                if (button.ButtonType.ButtonTypeID == "{F91E20A0-7DB2-4cfa-A5AC-3920D7107909}")
                {
                    // The button's list index is taken as the cell number, read row by row.
                    int cellIndex = button.ButtonType.ListIndex;

                    int stuffInRow = Document.Handler.Game.Board.Height;
                    // Row and column come from dividing by the board height, for example with
                    // height 3, index 5 gives row 1 and column 2.
                    int row = cellIndex/stuffInRow;
                    int coloumn = cellIndex%stuffInRow;

                    // Starting the game ignores which cell was pressed.
                    if (Document.Handler.Game.State is NotStartedState)
                    {
                        IGameCommand command = new NewGameCommand();
                        command.Execute(Document.Handler.Game);
                    }
                    else if (Document.Handler.Game.State is PlayerToPlayState)
                    {
                        PlayerID playerID = ((PlayerToPlayState)Document.Handler.Game.State).PlayerID;
                        // Presses during the computer's turn are ignored, so only its timer-driven
                        // move is played.
                        if (Document.Handler.Game.GetPlayer(playerID) is HumanPlayer)
                        {
                            IGameCommand command = new PlayCommand(playerID, row, coloumn);
                            command.Execute(Document.Handler.Game);
                        }
                    }
                }
            }
        }
    }
}
