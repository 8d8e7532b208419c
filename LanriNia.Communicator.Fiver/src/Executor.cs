/*
 * Runs the game state behind a lights-out style puzzle on a square board of display buttons. The
 * board holds one color per cell, plus a parallel array that maps each cell index to the ID of the
 * button drawing it. Item buttons call InitializeFiver once and then bind themselves through
 * SetFiverObject. A press goes through Click, which finds the cell and calls OnBoardClick to flip
 * that cell and its neighbors, redraw them and test for a win. RemoveAll drops the bindings and
 * both flags, so the next drawing of an item button builds the board again.
 */
using System;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Fiver.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Fiver
{
    public class Executor
    {
        /// <summary>
        /// Every cell starts white and a click flips it; the game is won once no white cell
        /// remains.
        /// </summary>
        private enum FieldType { ftWhite = 0, ftBlack = 1 };

        private string _victoryPage = "";
        private string _victoryPopupPage = "";

        private bool _initializeFailed = false;
        private bool _isInitialized = false;

        /// <summary>
        /// One entry per cell in row-major order, indexed the same way as _fiverBoardObjects.
        /// </summary>
        private FieldType[] _fiverBoard = null;
        /// <summary>
        /// Display button ID for each cell; -1 means no button is bound yet, which
        /// IsValidFiverBoard checks for.
        /// </summary>
        private int[] _fiverBoardObjects = null;

        /// <summary>
        /// Both image files are created the first time a cell is drawn and are then reused for
        /// every cell.
        /// </summary>
        private TempFile _whitePicture = null;
        private TempFile _blackPicture = null;

        /// <summary>
        /// Total number of cells, not the side length; the side is recovered with Math.Sqrt
        /// wherever rows and columns are needed.
        /// </summary>
        private int _boardSize = 0;

        private string _statusString;

        private DisplayDocument _displayDocument;

        public Executor()
        {

        }

        public string VictoryPage
        {
            get { return _victoryPage; }
            set { _victoryPage = value; }
        }

        public string VictoryPopupPage
        {
            get { return _victoryPopupPage; }
            set { _victoryPopupPage = value; }
        }

        public DisplayDocument DisplayDocument
        {
            set { _displayDocument = value; }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
        }

        public bool InitializeFailed
        {
            get { return _initializeFailed; }
        }

        public int BoardSize
        {
            get { return _boardSize; }
        }


        public string StatusText
        {
            get { return _statusString; }
        }

        /// <summary>
        /// The count must be a perfect square: 25 gives a side of 5 and passes, while 24 gives
        /// (int)Math.Sqrt = 4 and 16 != 24, so it sets the failed flag and throws. A count of zero
        /// passes and builds an empty board.
        /// </summary>
        public void InitializeFiver(int boardSize)
        {
            int sqrt = (int)Math.Sqrt(boardSize);
            if (sqrt * sqrt != boardSize)
            {
                _initializeFailed = true;
                throw new DisplayDesignException(FiverResources.ItemsMissingInBoard);
            }

            _isInitialized = true;
            
            _boardSize = boardSize;

            _fiverBoard = new FieldType[boardSize];
            for (int i = 0; i < boardSize; i++)
            {
                _fiverBoard[i] = FieldType.ftWhite;
            }

            _fiverBoardObjects = new int[boardSize];
            for (int i = 0; i < boardSize; i++)
            {
                // Starts every cell unbound, so UpdateAll fails until each cell has received a
                // button through SetFiverObject.
                _fiverBoardObjects[i] = -1;
            }

            _statusString = FiverResources.Start;
        }

        /// <summary>
        /// Turns the pressed button into a cell index with a linear search over the bindings. A
        /// button that is bound to no cell changes nothing, and any exception is shown to the user
        /// instead of being passed on.
        /// </summary>
        public void Click()
        {
            try
            {
                DisplayButton pressedButton = _displayDocument.PressedButton;
                IDisplayObject pressedDisplayObject = pressedButton as IDisplayObject;

                int pressedDisplayObjectId = pressedDisplayObject.ID;
                for (int i = 0; i < _fiverBoardObjects.Length; i++)
                {
                    if (_fiverBoardObjects[i] == pressedDisplayObjectId)
                    {
                        OnBoardClick(i);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
                return;
            }
        }
        
        /// <summary>
        /// Flips the cells before redrawing them, so the redraw shows the new colors, and only then
        /// scans for a win; indices outside the board are ignored.
        /// </summary>
        public void OnBoardClick(int index)
        {
            if ((index < 0) || (index >= _boardSize))
            {
                return;
            }

            MarkPosition(index);
            UpdateAffectedButtons(index);
            if (CheckForVictory())
            {
                // After a win the status buttons show the victory, then the button bindings are
                // cleared. UpdateAll then returns early because the initialized flag is now false;
                // the board is built again when its tiles are next drawn.
                DisplayVictory();
                RemoveAll();
                UpdateAll();
            }
        }

        /// <summary>
        /// Redraws the same cross of cells that MarkPosition flipped, up to five of them, instead
        /// of the whole board.
        /// </summary>
        private void UpdateAffectedButtons(int index)
        {
            // Own image
            UpdateFiverObject(index);

            int borderSize = (int)Math.Sqrt(_boardSize);

            // rad is the row and col is the column: on a 5x5 board, index 7 gives rad 1 and col 2.
            int rad = index / borderSize;
            int col = index % borderSize;

            if (rad > 0)
            {
                // Up
                UpdateFiverObject(index - borderSize);
            }
            if (col > 0)
            {
                // Left
                UpdateFiverObject(index - 1);
            }
            if (rad < borderSize - 1)
            {
                // Down
                UpdateFiverObject(index + borderSize);
            }
            if (col < borderSize - 1)
            {
                // Right
                UpdateFiverObject(index + 1);
            }
        }

        /// <summary>
        /// Any white cell ends the check with false. On a win it navigates before returning true: a
        /// set victory page takes precedence over the popup page, and when both are empty no
        /// navigation happens but the result is still true.
        /// </summary>
        private bool CheckForVictory()
        {
            for (int i = 0; i < _boardSize; i++)
            {
                if (_fiverBoard[i] == FieldType.ftWhite)
                {
                    return false;
                }
            }

            if (!_victoryPage.Equals(""))
            {
                _displayDocument.Application.Tools.NavigationHandler.GoToPage(_victoryPage);
            }
            else if (!_victoryPopupPage.Equals(""))
            {
                _displayDocument.Application.Tools.NavigationHandler.OpenPopupPage(_victoryPopupPage);
            }
            
            return true;
        }

        private void DisplayVictory()
        {
            _statusString = FiverResources.VictoryText;
            UpdateStatusButtons();
        }

        /// <summary>
        /// Flips the cell and its orthogonal neighbors. On a 5x5 board, index 7 flips 7, 2, 6, 12
        /// and 8, and corner index 0 flips only 0, 1 and 5. The column checks stop index 4 from
        /// wrapping onto index 5 in the next row.
        /// </summary>
        private void MarkPosition(int index)
        {
            InvertBoardPosition(index);

            int sqrt = (int)Math.Sqrt(_boardSize);

            int rad = index / sqrt;
            int col = index % sqrt;

            if (rad > 0)
            {
                // Up
                InvertBoardPosition(index - sqrt);
            }
            if (col > 0)
            {
                // Left
                InvertBoardPosition(index - 1);
            }
            if (rad < sqrt - 1)
            {
                // Down
                InvertBoardPosition(index + sqrt);
            }
            if (col < sqrt - 1)
            {
                // Right
                InvertBoardPosition(index + 1);
            }
        }

        private void InvertBoardPosition(int index)
        {
            if (_fiverBoard[index] == FieldType.ftWhite)
                _fiverBoard[index] = FieldType.ftBlack;
            else
                _fiverBoard[index] = FieldType.ftWhite;
        }

        /// <summary>
        /// The images are created before the range check, so even a call with an out-of-range index
        /// prepares them.
        /// </summary>
        private void UpdateFiverObject(int index)
        {
            if (_whitePicture == null)
            {
                _whitePicture = new TempFile(FiverResources.White, "White.gif");
            }
            if (_blackPicture == null)
            {
                _blackPicture = new TempFile(FiverResources.Black, "Black.gif");
            }

            if ((index < 0) || (index >= _boardSize))
            {
                return;
            }

            string picture;
            if (_fiverBoard[index] == FieldType.ftWhite)
            {
                picture = _whitePicture.Path;
            }
            else
            {
                picture = _blackPicture.Path;
            }

            // Clears the button text and shows only the image that matches the cell's color.
            UpdateButton(_fiverBoardObjects[index], "", picture);
        }

        private void UpdateFiverObjects()
        {
            // Update all
            for (int i = 0; i < _boardSize; i++)
            {
                UpdateFiverObject(i);
            }
        }

        /// <summary>
        /// Called each time an item button is drawn; it records the binding and draws the cell at
        /// once, and an out-of-range list index is ignored.
        /// </summary>
        public void SetFiverObject(int buttonID, int index)
        {
            if ((index < 0) || (index >= _boardSize))
            {
                return;
            }

            _fiverBoardObjects[index] = buttonID;

            UpdateFiverObject(index);
        }

        private void RemoveFiverObject(int index)
        {
            if ((index < 0) || (index >= _boardSize))
            {
                return;
            }

            _fiverBoardObjects[index] = -1;
        }

        private void RemoveFiverObjects()
        {
            for (int i = 0; i < _boardSize; i++)
            {
                RemoveFiverObject(i);
            }
        }

        /// <summary>
        /// Failures to find or change the button are shown through the exception handler and do not
        /// stop the caller.
        /// </summary>
        private void UpdateButton(int buttonID, string text, string picture)
        {
            try
            {
                DisplayButton displayButton = _displayDocument.Display.GetButtonFromID(buttonID);
                displayButton.TextObject.Text = text;
                displayButton.PictureFileName = picture;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Does nothing before initialization. RemoveAll runs before the failed flag is set because
        /// RemoveAll itself clears that flag; this keeps the board marked as failed, and item
        /// buttons then stop trying to initialize.
        /// </summary>
        public void UpdateAll()
        {
            if (!_isInitialized)
            {
                return;
            }
            if (!IsValidFiverBoard())
            {
                RemoveAll();
                _initializeFailed = true;
                throw new DisplayDesignException(FiverResources.ItemsMissingInBoard);
            }

            UpdateFiverObjects();

            UpdateStatusButtons();
        }

        /// <summary>
        /// True only when every cell has a bound button.
        /// </summary>
        private bool IsValidFiverBoard()
        {
            for (int i = 0; i < _fiverBoardObjects.Length; i++)
            {
                if (_fiverBoardObjects[i] == -1)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Asks the host to redraw every status button, and each of them reads StatusText.
        /// </summary>
        private void UpdateStatusButtons()
        {
            _displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(FiverStatusButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Leaves the color array in place, but the next InitializeFiver call replaces it.
        /// </summary>
        public void RemoveAll()
        {
			RemoveFiverObjects();
            _isInitialized = false;
            _initializeFailed = false;
		}
	}
}
