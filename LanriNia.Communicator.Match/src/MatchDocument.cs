/*
 * Runs one match game on a display page. MatchItemButtonType fills in PluginProperties, calls
 * InitializeGame with the number of buttons and then calls RegisterBoardButton for each button.
 * Start checks the buttons, resets and scrambles the board, and moves the game from not started to
 * waiting for a first pick. Each Click maps the pressed button to a board position, and
 * OnBoardClick steps between the no-card and one-card states, compares the two cards after a pause
 * and calls OnVictory when no cell is left. OnPageClose restores the buttons and drops the board
 * so the next page can initialize again.
 */
using System;

using VSCommunicatorLib;

using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Match.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.Match
{
	public class MatchDocument
	{
        /// <summary>
        /// Clicks are ignored in gstNotStarted and gstFinished; gstNoneSelected and gstOneSelected
        /// alternate with each pick.
        /// </summary>
        public enum GameState : int
        {
            gstNotStarted, gstNoneSelected, gstOneSelected, gstFinished
        }

		private FlexisoftBoard _flexisoftBoard = null;
		private GameState _gameState = GameState.gstNotStarted;

		/// <summary>
		/// Position of the first pick while in gstOneSelected, null otherwise.
		/// </summary>
		private BoardPosition m_firstSelectedPos = null;
        private DisplayDocument _displayDocument = null;

		private int _numberOfTrys = 0;

		private PluginProperties _pluginProperties;

		/// <summary>
		/// Pause in milliseconds after the second pick and before victory navigation.
		/// </summary>
		private int _sleepTime = 1000;

        /// <summary>
        /// Set when the page could not be set up; MatchItemButtonType skips all setup while it is
        /// true, and OnPageClose clears it.
        /// </summary>
        private bool _initializeFailed = false;
        private bool _isInitialized = false;

        /// <summary>
        /// The game settings read from the board buttons.
        /// </summary>
        public PluginProperties PluginProperties
        {
            get { return _pluginProperties; }
            set { _pluginProperties = value;}
        }

		public int NumberOfTrys
		{
			get{ return _numberOfTrys; }
		}

		public DisplayDocument DisplayDocument 
		{ 
			get{return _displayDocument; }
			set{_displayDocument = value; }
		}

		public int SelectedBackgroundColor
		{
			set 
			{ 
				if ( _flexisoftBoard != null )
				{
					_flexisoftBoard.SelectedBackgroundColor = value; 
				}
			}
		}

		public int SelectedBorderColor
		{
			set 
			{ 
				if ( _flexisoftBoard != null )
				{
					_flexisoftBoard.SelectedBorderColor = value; 
				}
			}
		}


		public int SelectedBorderThickness
		{
			set 
			{
				if( _flexisoftBoard != null )
				{
					_flexisoftBoard.SelectedBorderThickness = value; 
				}
			}
		}

        public bool IsInitialized
        {
            get {return _isInitialized; }
        }

        public bool InitializeFailed
        {
            get { return _initializeFailed; }
        }

		/// <summary>
		/// Rejects an odd button count by setting the failure flag and throwing. PluginProperties
		/// must already be set, because the new board reads it when painting. On a fresh board
		/// every slot is -1, so the UpdateBoardButtons call changes no button.
		/// </summary>
		public void InitializeGame( int  nSize )
		{
            if (( nSize % 2) != 0)
            {
                _initializeFailed = true;
                throw new DisplayDesignException(MatchResources.CannotInitToOddNumberOfButtons);
            }

			_flexisoftBoard = new FlexisoftBoard();
            _flexisoftBoard.PluginProperties = PluginProperties;
			_flexisoftBoard.InitializeFlexisoftBoard( nSize );
			_flexisoftBoard.MatchDocument = this;
			_flexisoftBoard.UpdateBoardButtons( false );

			_gameState = GameState.gstNotStarted;

            SetDisplayPictureTime(PluginProperties.SleepTime);

            _isInitialized = true;
		}


		public void SetDisplayPictureTime( double dTime )
		{
			// The cast binds to dTime before the multiplication, so 2.7 seconds gives 2000 ms.
			_sleepTime = (int)dTime * 1000;
		}

		public void RegisterBoardButton( int buttonID, int listIndex )
		{
			if ( _flexisoftBoard == null )
				return;

			_flexisoftBoard.RegisterBoardButton( buttonID, listIndex );
		}
        
        /// <summary>
        /// Does nothing if there is no board or if the pressed button is not one of the registered
        /// board buttons.
        /// </summary>
        public void Click()
        {
            if ( _flexisoftBoard == null )
                return;

            BoardPosition pos = GetLastBoardButtonClickedPosition();

            if ( pos == null )
                return;

            OnBoardClick( pos.Pos );

			pos = null;
        }

		private void OnBoardClick( int pos )
		{
			if ( _flexisoftBoard == null )
				return;

			if( _flexisoftBoard.ValidBoardPosition( pos ) == false )
				return;

            if (_gameState == GameState.gstFinished || _gameState == GameState.gstNotStarted)
            {
				return;
            }

			// First pick: any cell still on the board, face up or face down, can be chosen.
			if( _gameState == GameState.gstNoneSelected  )
			{
				Board.BOARDTYPE ftSelectedPiece = _flexisoftBoard.GetAt( pos );
				
				if( ftSelectedPiece == Board.BOARDTYPE.FT_NONE )
				{
					return;
                }

                _flexisoftBoard.SelectCell(pos);

                m_firstSelectedPos = new BoardPosition();
                m_firstSelectedPos.Pos = pos;

				_gameState = GameState.gstOneSelected;
            }
			else if( _gameState == GameState.gstOneSelected  )
			{
				Board.BOARDTYPE ftSelectedPiece = _flexisoftBoard.GetAt( pos );

				
				// The second pick accepts only an FT_DOWN cell.
				if( ftSelectedPiece != Board.BOARDTYPE.FT_DOWN )
				{
					return;
                }

				_flexisoftBoard.SelectCell( pos );

				// Repaints and pumps messages so both picks are visible during the blocking Sleep.
				_flexisoftBoard.UpdateBoardButtons( true );

				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(_sleepTime);

				// Matched cells become FT_NONE; otherwise both turn back to FT_DOWN.
				if ( _flexisoftBoard.ArePairs( pos, m_firstSelectedPos.Pos ) )
				{
					_flexisoftBoard.SetAt( pos, Board.BOARDTYPE.FT_NONE );
					_flexisoftBoard.SetAt( m_firstSelectedPos.Pos, Board.BOARDTYPE.FT_NONE );
				}
				else
				{
					_flexisoftBoard.SetAt( pos, Board.BOARDTYPE.FT_DOWN );
					_flexisoftBoard.SetAt( m_firstSelectedPos.Pos, Board.BOARDTYPE.FT_DOWN );
                }

                // Each second pick counts as one try, matched or not, and the number-of-tries
                // buttons are refreshed.
                _numberOfTrys++;

                _displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(MatchNumberOfTrysButton.ButtonTypeID);
				
				
				
				_gameState = GameState.gstNoneSelected;

				m_firstSelectedPos = null;
			} 

			_flexisoftBoard.UpdateBoardButtons( false );

			if( _flexisoftBoard.CheckForVictory() == true )
			{
				OnVictory();
			}

		}

		/// <summary>
		/// VictoryPage takes precedence when set; the popup page is used only when VictoryPage is
		/// empty, and with both empty nothing happens. The refresh and the pause let the last pair
		/// show before leaving.
		/// </summary>
		private void OnVictory()
		{
			if( PluginProperties.VictoryPage.Equals(""))
			{
				if( !PluginProperties.VictoryPopupPage.Equals("") )
				{
                    _displayDocument.Application.Tools.Window.Refresh();
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(_sleepTime);

					_displayDocument.Application.Tools.NavigationHandler.OpenPopupPage( PluginProperties.VictoryPopupPage );

				}
			}
			else
			{
                _displayDocument.Application.Tools.Window.Refresh();
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(_sleepTime);

				_displayDocument.Application.Tools.NavigationHandler.GoToPage( PluginProperties.VictoryPage );
			}
		}

		public void SetVictoryPage( string strPage )
		{
			PluginProperties.VictoryPage = strPage;
		}

        /// <summary>
        /// Clears both flags first so that the next page can initialize even when no board exists;
        /// RestorePage runs before ReleaseObjects because it needs the document.
        /// </summary>
        public void OnPageClose()
        {
            _initializeFailed = false;
            _isInitialized = false;

			if( _flexisoftBoard == null )
				return;

			_flexisoftBoard.RestorePage();
			_flexisoftBoard.ReleaseObjects();
			_flexisoftBoard = null;
        }

		/// <summary>
		/// Searches the board slots in order for the pressed button's ID. Returns null when none
		/// matches, and shows any exception before returning null.
		/// </summary>
		public BoardPosition GetLastBoardButtonClickedPosition()
		{
			try
			{
				DisplayButton lastSelectedButton = this.DisplayDocument.PressedButton;

				IDisplayObject displayObject = (IDisplayObject) lastSelectedButton;

				int buttonID = displayObject.ID;

				for( int i = 0; i < _flexisoftBoard.Size; ++i )
				{
					if( _flexisoftBoard.GetBoardButtonID( i ) == buttonID )
					{
						BoardPosition pos = new BoardPosition();

						pos.Pos = i;

						return pos;
					}
				}
			}
			catch( Exception ex )
			{
                ExceptionHandler.ShowException(ex);
			}

			return null;
		}

        /// <summary>
        /// Needs a prior successful InitializeGame.
        /// </summary>
        public void Start()
        {
            if (!_isInitialized)
                return;

            // Check if flexisoftboard have all the objects
            if( _flexisoftBoard.CheckConsistency() == false )
            {
                // OnPageClose clears the failure flag, so the flag is set again after it, and then
                // the exception is thrown.
                OnPageClose();
                _initializeFailed = true;
                throw new DisplayDesignException(MatchResources.ButtonsAreMissing);
            }

			_numberOfTrys = 0;

			_displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(MatchNumberOfTrysButton.ButtonTypeID);

			// Reset comes before scrambling so each game starts from the board's reset state.
			_flexisoftBoard.ResetBoard();
			_flexisoftBoard.ScrambleBoard();

			_gameState = GameState.gstNoneSelected;
        }


		public void ShowMessageBox( string strMessage )
		{
            CommunicatorMessageBox.Show(MatchResources.MatchPluginName, strMessage);
		}


        /// <summary>
        /// Drops the board, the current selection and the display document.
        /// </summary>
        public void ReleaseObjects()
        {
            if (_flexisoftBoard != null)
            {
                _flexisoftBoard.ReleaseObjects();
                _flexisoftBoard = null;
            }

            m_firstSelectedPos = null;

            DisplayDocument = null;
        }
	}
}
