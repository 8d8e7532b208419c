namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// The tic tac toe game.
    /// </summary>
    public class Game
    {
        #region Public Members
        /// <summary>
        /// Receives the game together with the state before and after the change.
        /// </summary>
        public delegate void GameStateEventHandler(Game game, IState oldState, IState newState);
        public event GameStateEventHandler StateChanged;
        #endregion

        #region Private Data Members
        private IState _state;          // keeps of track game state
        private Player _player1;        // each game neds 2 players
        private Player _player2;        // to play with
        private Board _board;           // the game board
        #endregion  



        /// <summary>
        /// Constructs a game.
        /// </summary>
        /// <param name="player1">one of 2 players in the game</param>
        /// <param name="player2">one of 2 players in the game</param>
        public Game(Player player1, Player player2)
        {
            _board = new Board();
            _player1 = player1;
            // Attaching lets each player hear the turn changes that concern them.
            _player1.Attach(this);
            _player2 = player2;
            _player2.Attach(this);
            _state = new NotStartedState();
        }


        /// <summary>
        /// destructor
        /// </summary>
        ~Game()
        {
            if (_player1 != null)
                Player1.Detach(this);
            if (_player2 != null)
                Player2.Detach(this);
        }

        #region Public Properties

        /// <summary>
        /// Gets the current game state.
        /// </summary>
        public IState State
        {
            get
            {
                return _state;
            }
            set
            {
                IState oldState = _state;
                _state = value;
                // Every assignment raises the event, even if the new state is the same kind as the
                // old one.
                StateChanged(this, oldState, _state);
            }
        }


        /// <summary>
        /// Gets the game board.
        /// </summary>
        public Board Board
        {
            get
            {
                return _board;
            }
        }


        /// <summary>
        /// Gets or Sets porperty Player1.
        /// </summary>
        public Player Player1
        {
            get
            {
                return _player1;
            }
            set
            {
                if (_player1 != null)
                    _player1.Detach(this);
                _player1 = value;
                if (_player1 != null)
                    _player1.Attach(this);
            }
        }


        /// <summary>
        /// Gets or Sets porperty Player2.
        /// </summary>
        public Player Player2
        {
            get
            {
                return _player2;
            }
            set
            {
                if (_player2 != null)
                    _player2.Detach(this);
                _player2 = value;
                if (_player2 != null)
                    _player2.Attach(this);
            }
        }

        /// <summary>
        /// Gets the player with the passed id.
        /// </summary>
        /// <param name="playerID"></param>
        /// <returns></returns>
        public Player GetPlayer(PlayerID playerID)
        {
            // Returns null when neither player has this id.
            if (playerID == _player1.PlayerID)
                return _player1;
            if (playerID == _player2.PlayerID)
                return _player2;
            return null;
        }

        /// <summary>
        /// Gets the other player (other then the one passed).
        /// </summary>
        /// <param name="playerID"></param>
        /// <returns></returns>
        public Player GetOtherPlayer(PlayerID playerID)
        {
            if (playerID == _player1.PlayerID)
                return _player2;
            if (playerID == _player2.PlayerID)
                return _player1;
            return null;
        }

        /// <summary>
        /// Gets the other player (other then the one passed).
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public Player GetOtherPlayer(Player player)
        {
            // Compares players by reference.
            if (player == _player1)
                return _player2;
            if (player == _player2)
                return _player1;
            return null;
        }
        #endregion
    }
}
