/*
 * Starts a game when the state allows it, clearing the board and giving the first turn to either
 * player with equal odds.
 */
using System;

namespace LanriNia.Communicator.TicTacToe.Engine
{
	/// <summary>
	/// The new game command.
	/// </summary>
	public class NewGameCommand : IGameCommand
	{
		public void Execute(Game game)
		{
            if (!game.State.IsValidCommand(this))
                return;

            game.Board.Reset();
			Random random = new Random(DateTime.Now.Millisecond);
			if (random.NextDouble() < 0.5)
			{
				game.State = new PlayerToPlayState(game.Player1.PlayerID);
			}
			else
			{
				game.State = new PlayerToPlayState(game.Player2.PlayerID);
			}
		}
	}
}
