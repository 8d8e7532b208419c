/*
 * Turn-bound game states and the states that accept only a new game. GamePlayerState carries the
 * player a state refers to; GameOverState and NotStartedState both allow nothing but
 * NewGameCommand.
 */
namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// Defines a game state.
    /// </summary>
    public abstract class GamePlayerState : IState
    {
        /// <summary>
        /// In GameOverState this is the winner, or null when PlayCommand ends the game on a full
        /// board.
        /// </summary>
        protected PlayerID _playerID;

        protected GamePlayerState(PlayerID appliesTo)
        {
            _playerID = appliesTo;
        }

        public PlayerID PlayerID
        {
            get
            {
                return _playerID;
            }
        }

        public abstract bool IsValidCommand(IGameCommand command);

    }


    /// <summary>
    /// Defines the game over state.
    /// </summary>
    public class GameOverState : GamePlayerState
    {
        public GameOverState(PlayerID playerID) : base(playerID)
        {
        }

        public override bool IsValidCommand(IGameCommand command)
        {
            return command is NewGameCommand;
        }
    }


    /// <summary>
    /// Defines the not started state.
    /// </summary>
    public class NotStartedState : IState
    {
        public bool IsValidCommand(IGameCommand command)
        {
            return command is NewGameCommand;
        }
    }
}
