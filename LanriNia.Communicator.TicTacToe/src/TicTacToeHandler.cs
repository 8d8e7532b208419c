using LanriNia.Communicator.TicTacToe.Engine;

namespace LanriNia.Communicator.TicTacToe
{
    /// <summary>
    /// Handles calls, for the TicTacToe.
    /// </summary>
	public class TicTacToeHandler
	{
		/// <summary>
		/// These are the starting point counts for each player.
		/// </summary>
		private int _playerOne = 1;
		private int _playerTwo = 2;
		private Game _game;
		private TicTacToePlugin _plugin;
		private int _playerOneColor;
		private int _playerTwoColor;
		private bool _isInitialized = false;

        /// <summary>
        /// Constructor.
        /// </summary>
		/// <param name="plugin">Use owning plugin</param>
		public TicTacToeHandler(TicTacToePlugin plugin)
		{
			_plugin = plugin;
		}

        /// <summary>
        /// Gets/Sets the number of points for player one.
        /// </summary>
		public int PlayerOne
		{
			get
			{
				return _playerOne;
			}
			set
			{
				_playerOne = value;
			}
		}

        /// <summary>
        /// Gets/Sets the number of points for player two.
        /// </summary>
		public int PlayerTwo
		{
			get
			{
				return _playerTwo;
			}
			set
			{
				_playerTwo = value;
			}
		}

        /// <summary>
        /// Tells if the game is already initialized.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return _isInitialized;
            }
            set
            {
                _isInitialized = value;
            }
        }

        /// <summary>
        /// Gets/sets the color of the first player.
        /// </summary>
		public int PlayerOneColor
		{
			get
			{
				return _playerOneColor;
			}
			set
			{
				_playerOneColor = value;
			}
		}

        /// <summary>
        /// Gets/sets the color of the second player.
        /// </summary>
		public int PlayerTwoColor
		{
			get
			{
				return _playerTwoColor;
			}
			set
			{
				_playerTwoColor = value;
			}
		}

        /// <summary>
        /// The TicTacToe game.
        /// </summary>
        public Game Game
        {
            get
            {
                return _game;
            }
            set
            {
                _game = value;
            }
        }

        /// <summary>
        /// Returns the owning plugin.
        /// </summary>
        public TicTacToePlugin Plugin
        {
            get
            {
                return _plugin;
            }
        }

        /// <summary>
        /// Resets the handler.
        /// </summary>
        public void Reset()
        {
            // Acts only when the handler is initialized, and it clears the flag so repeated calls
            // do nothing.
            if (_isInitialized)
            {
                _isInitialized = false;
                /* Update property boards. */
                UpdateButtons();
                // After this, every change of state redraws the buttons and refreshes the window.
                _game.StateChanged += new Game.GameStateEventHandler(GameStateChanged);
            }
        }

        /// <summary>
        /// An event handler for a change in game state.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="oldState"></param>
        /// <param name="newState"></param>
        private void GameStateChanged(Game game, IState oldState, IState newState)
        {
            UpdateButtons();
            _plugin.DisplayDocument.Application.Tools.Window.Refresh();
        }

        /// <summary>
        /// Updates the buttons.
        /// </summary>
        private void UpdateButtons()
        {
            if (_plugin.DisplayDocument != null)
            {
                // Both button types are redrawn.
                _plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{F91E20A0-7DB2-4cfa-A5AC-3920D7107909}");
                _plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{CDE3671E-BFA3-477a-B96C-49FB562AB7BA}");
            }
        }
	}
}
