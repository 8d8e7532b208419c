namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// A state in the game, tells that it is a player turn.
    /// </summary>
    public class PlayerToPlayState : GamePlayerState
    {
        public PlayerToPlayState(PlayerID playerID) : base(playerID)
        {
        }

        /// <summary>
        /// A new game may be started at any time during play. A move is accepted only from the
        /// player whose turn it is.
        /// </summary>
        public override bool IsValidCommand(IGameCommand command)
        {
            if (command is NewGameCommand)
                return true;

            if (command is PlayCommand)
                if (((PlayCommand)command).PlayerID == _playerID)
                    return true;

            return false;
        }
    }

}
