namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// Base game command for TicTacToe, using the Command Design Pattern
    /// </summary>
    public interface IGameCommand
    {
        /// <summary>
        /// Runs this action against the given game; callers can check it first with
        /// IState.IsValidCommand.
        /// </summary>
        void Execute(Game game);
    }

    /// <summary>
    /// Base state interface for determining what the game can do at any given time when a command is given
    /// </summary>
    public interface IState
    {
        /// <summary>
        /// Lets the current game state refuse commands that do not fit the current point in the
        /// game.
        /// </summary>
        bool IsValidCommand(IGameCommand command);
    }
}
