/*
 * Base for players that follow one game's state changes. Game attaches each player, and
 * game_StateChanged calls MyTurn whenever the new state is a PlayerToPlayState naming this player.
 */
namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// Abstract player.
    /// </summary>
    public abstract class Player
    {
        protected PlayerID _playerID;

        private string _name;
        private PlayerPiece _piece;
        /// <summary>
        /// Built once so Detach removes the very delegate Attach added.
        /// </summary>
        private Game.GameStateEventHandler _gameStateChangedHandler;


        protected Player(string name, PlayerID id, int color)
        {
            _name = name;
            _playerID = id;
            if (id == PlayerID.FirstPlayer)
            {
                _piece = PlayerPiece.DefaultPiece1;
                // The piece is the shared static default, so this color is seen by every holder of
                // DefaultPiece1.
                _piece.Color = color;
            }
            else
            {
                _piece = PlayerPiece.DefaultPiece2;
                _piece.Color = color;
            }

            _gameStateChangedHandler = new Game.GameStateEventHandler(game_StateChanged);
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public PlayerPiece Piece
        {
            get { return _piece; }
        }

        public PlayerID PlayerID
        {
            get { return _playerID; }
        }

        public void Attach(Game game)
        {
            game.StateChanged += _gameStateChangedHandler;
        }

        public void Detach(Game game)
        {
            game.StateChanged -= _gameStateChangedHandler;
        }

        public void game_StateChanged(Game game, IState oldState, IState newState)
        {
            // PlayerID has only two static instances and a private constructor, so comparing
            // references identifies the player.
            if (newState is PlayerToPlayState)
                if (((PlayerToPlayState)newState).PlayerID == _playerID)
                    MyTurn(game);
        }
        
        protected abstract void MyTurn(Game game);
    }
}
