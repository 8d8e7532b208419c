/*
 * Holds one puzzle session for the plugin: board size, status, display colours and victory
 * targets. Initialize sizes the board from the number of square buttons on the active page. Start
 * shuffles the board, MovePiece applies clicks and ends with VICTORY once the solved order
 * returns, and OnClose drops the board. After a change of state the host is asked to redraw both
 * button types, whose UpdateButton methods read Status, Board and the colours back from this
 * object.
 */
using System;
using System.Linq;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Jigz
{
    public class JigzGame
    {
        // Statuses
        public enum GameStatus : int 
        {
            /// <summary>
            /// BOARD_NOT_SETUP_CORRECTLY is set when the square count is not a perfect square, or
            /// when Start runs before initialisation.
            /// </summary>
            NOT_STARTED, 
            IN_PROGRESS, 
            BOARD_NOT_SETUP_CORRECTLY,
            VICTORY
        };

        private JigzBoard _board;
        private GameStatus _status;
        private JigzPlugin _plugin;
        private bool _isInitialized = false;
        private int _gameSize = 0;
        private VSCommunicatorLib.DisplayDocument _displayDocument = null;
        /// <summary>
        /// False until a square button copies colours and victory pages from its properties; the
        /// plugin clears it on a page change so they are read again.
        /// </summary>
        private bool _colorInit = false;

        private int _bgColor;
        private int _fgColor;
        private string _victoryPage = "";
        private string _victoryPopupPage = "";

        public JigzGame()
        {
            _status = GameStatus.NOT_STARTED;
            _board = null;
            _isInitialized = false;            
        }

        public int Size
        {
            get {
                return _gameSize;
            }
        }

        public VSCommunicatorLib.DisplayDocument DisplayDocument {
            get { return _displayDocument; }
            set { _displayDocument = value; }
        }

        public bool ColorInit
        {
            get { return _colorInit; }
            set { _colorInit = value; }
        }

        public int SquareCount
        {
            get {
                VSCommunicatorLib.DisplayDocument doc = Plugin.DisplayDocument;
                // The highest list index plus one, so square buttons indexed 0..15 give 16; the
                // value is queried from the active page on each access.
                return doc.Display.ActivePage.GetHighestListIndexByType(JigzSquareButtonType.ButtonTypeID) + 1;
            }
        }

        public string VictoryPopupPage {
            get { return _victoryPopupPage; }
            set { _victoryPopupPage = value; }
        }

        public string VictoryPage {
            get { return _victoryPage; }
            set { _victoryPage = value; }
        }

        public JigzBoard Board
        {
            get { return _board; }
        }

        public int BackgroundColor
        {
            get
            {
                return _bgColor;
            }
            set
            {
                _bgColor = value;
            }
        }

        public int ForegroundColor
        {
            get
            {
                return _fgColor;
            }
            set
            {
                _fgColor = value;
            }
        }

        public GameStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public JigzPlugin Plugin
        {
            get { return _plugin; }
            set { _plugin = value; }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
        }

        public void Initialize()
        {           
            // Needs a perfect-square count: 16 gives sqroot 4 and a 4x4 board, while 15 gives 3 (9
            // != 15) and 0 gives 0, and both of those leave no board.
            int sqroot = (int)Math.Sqrt(SquareCount);
            if (sqroot > 0 && sqroot * sqroot == SquareCount)
            {
                _gameSize = sqroot;
                _isInitialized = true;
                _board = new JigzBoard(sqroot);                
                Status = GameStatus.NOT_STARTED;
            }
            else
            {
                _gameSize = 0;
                _isInitialized = false;
                _board = null;
                Status = GameStatus.BOARD_NOT_SETUP_CORRECTLY;
            }            
        }

        /// <summary>
        /// Status is left as it is; because IsInitialized is now false, the next
        /// PLUGIN_EVENT_NEW_BUTTON_CREATED runs Initialize again.
        /// </summary>
        public void OnClose()
        {
            _isInitialized = false;
            _board = null;
        }

        public void MovePiece(int rowFrom, int colFrom)
        {           
            // Move Logic
            if ( Board.IsValidBoardPosition(rowFrom,colFrom) )
            {
                Board.Move(rowFrom,colFrom);
                if ( Board.IsInitialConfiguration() )
                {
                    End(GameStatus.VICTORY);
                }
                UpdateJigzButtons();
            }
        }
                
        public void Start()
        {
            if (IsInitialized)
            {
                // A game already running gets a fresh solved board first; otherwise the current
                // board, which is solved after Initialize or a victory, is shuffled in place.
                if (Status == GameStatus.IN_PROGRESS)
                {
                    _board = new JigzBoard(Size);
                }
                _board.Shuffle();
                Status = GameStatus.IN_PROGRESS;
            }
            else
            {
                Status = GameStatus.BOARD_NOT_SETUP_CORRECTLY;
            }
            UpdateJigzButtons();
        }

        public void End(GameStatus gameStatus)
        {
            // Status changes only from IN_PROGRESS, but the victory navigation below runs whenever
            // VICTORY is passed in.
            if (Status == GameStatus.IN_PROGRESS)
            {
                Status = gameStatus;
                UpdateJigzButtons();
            }

			if (gameStatus == GameStatus.VICTORY)
			{
				// A non-empty victory page takes priority over the popup page, and with both empty
				// nothing opens; _displayDocument comes from the plugin's SetDisplayDocument.
				if (!_victoryPage.Equals(""))
				{
					_displayDocument.Application.Tools.NavigationHandler.GoToPage(_victoryPage);
				}
				else if (!_victoryPopupPage.Equals(""))
				{
					_displayDocument.Application.Tools.NavigationHandler.OpenPopupPage(_victoryPopupPage);
				}
			}
        }

        private void UpdateJigzButtons()
        {
            // Refreshing both types makes the host call back into each button type's UpdateButton.
            ButtonTypeHandler btnHandler = Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler;
            btnHandler.UpdateButtonsByType(JigzSquareButtonType.ButtonTypeID);
            btnHandler.UpdateButtonsByType(JigzStatusButtonType.ButtonTypeID);
        }
    }
}
