namespace LanriNia.Communicator.TicTacToe.Engine
{
	/// <summary>
	/// The play command.
	/// </summary>
	public class PlayCommand : IGameCommand
	{
		private PlayerID _playerID;
		private int _row;
		private int _coloumn;

		public PlayCommand(PlayerID playerID, int row, int coloumn)
		{
			_playerID = playerID;
			_row = row;
			_coloumn = coloumn;
		}

        public PlayerID PlayerID
        {
            get
            {
                return _playerID;
            }
        }


		public void Execute(Game game)
		{
            /* Check if the play command is illegal */
            if ((_row >= game.Board.Height) || (_coloumn >= game.Board.Width))
                return;

            /* Check if the player move was legal in the game state */
            if (!game.State.IsValidCommand(this))
				return;
			
			/* is the cell already occupied */
			if (game.Board.Cells[_row, _coloumn].IsOccupied())
				return;
			
			game.Board.Cells[_row, _coloumn].OccupiedBy = _playerID;
			// Victory is checked before a full board, so a winning last move counts as a win
			// rather than a draw.
			if (game.Board.VictoryAchieved(game, _playerID))
			{
				game.State = new GameOverState(_playerID);
				return;
			}

            if (game.Board.IsFull())
            {
                // A null id marks a draw.
                game.State = new GameOverState(null);
                return;
            }
	
			// The turn passes to the other player, which starts the computer's move when it is the
			// computer's turn.
			game.State = new PlayerToPlayState(game.GetOtherPlayer(_playerID).PlayerID);
		}
	}
}
