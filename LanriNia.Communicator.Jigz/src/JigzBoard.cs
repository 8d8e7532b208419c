/*
 * Models a square sliding puzzle as a grid of numbered pieces with one empty cell marked NO_PIECE.
 * The constructor lays out the solved order, and Move slides a piece into a neighbouring gap.
 * IsInitialConfiguration tests for the solved order again, and Shuffle scrambles the board only
 * through legal slides from the tracked empty square. Off-board reads give INVALID_POSITION, which
 * never equals NO_PIECE, so neighbours past the edge are skipped.
 */
using System;

namespace LanriNia.Communicator.Jigz
{
    public class JigzBoard
    {
        // Enum for Directions
        private enum Direction
        {
            /// <summary>
            /// Starts at 1 so that Random.Next(1, 5) in Shuffle yields exactly these four members;
            /// each names the direction the sliding piece moves.
            /// </summary>
            UP = 1,
            DOWN,
            LEFT,
            RIGHT
        }
        
        /// <summary>
        /// Marks the empty cell; pieces are numbered from 1, so this value cannot clash with a
        /// piece.
        /// </summary>
        public const int NO_PIECE = -1;
        public const int INVALID_POSITION = -2;

        private int[,] _board;
        /// <summary>
        /// Kept in step with the gap so MakeMove can find the piece to slide without scanning the
        /// grid.
        /// </summary>
        private BoardPosition _emptySquare;
        private int _boardSize;

        public JigzBoard(int size)
        {
            // Board
            _boardSize = size;
            _board = new int[size,size];
            for (int i = 0; i < size; i++)
                 for (int j = 0; j < size; j++)
                 {
                     // Row-major numbering from 1: on a 3x3 board the rows read 1,2,3 then 4,5,6
                     // then 7,8,9, before the last cell becomes the gap.
                     _board[i, j] = (i * size)+1 + j;
                 }

            _board[size - 1, size - 1] = -1;
            _emptySquare = new BoardPosition(size - 1, size - 1);
                    
        }

        public int BoardSize
        {
            get { return _boardSize; }
            set { _boardSize = value; }
        }

        /// <summary>
        /// Checks the neighbours above, below, right and left, in that order, and swaps with the
        /// first one holding NO_PIECE; the starting cell is then recorded as the empty square.
        /// </summary>
        public void Move(int rowFrom, int columnFrom)
        {
            if (GetPiece(rowFrom - 1, columnFrom) == NO_PIECE)
            {
                SwapPieces(rowFrom, columnFrom, rowFrom - 1, columnFrom);
            }
            else if (GetPiece(rowFrom + 1, columnFrom) == NO_PIECE)
            {
                SwapPieces(rowFrom, columnFrom, rowFrom + 1, columnFrom);
            }
            else if (GetPiece(rowFrom, columnFrom + 1) == NO_PIECE)
            {
                SwapPieces(rowFrom, columnFrom, rowFrom, columnFrom + 1);
            }
            else if (GetPiece(rowFrom, columnFrom - 1) == NO_PIECE)
            {
                SwapPieces(rowFrom, columnFrom, rowFrom, columnFrom - 1);
            }
            _emptySquare.Row = rowFrom;
            _emptySquare.Column = columnFrom;
        }

        public int GetPiece(int row, int column)
        {
            if ( IsValidBoardPosition(row,column))
            {
                return _board[row, column];
            }
            return INVALID_POSITION; 
        }

        /// <summary>
        /// Both coordinates must lie in 0..BoardSize-1; on a 4x4 board (4, 0) and (0, -1) both
        /// fail.
        /// </summary>
        public bool IsValidBoardPosition(int row, int column)
        {
            if (row < 0 || row > (BoardSize - 1))
            {
                return false;
            }
            if (column < 0 || column > BoardSize - 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when every cell except the bottom-right holds its row-major number and
        /// that corner holds NO_PIECE; it stops at the first mismatch.
        /// </summary>
        public bool IsInitialConfiguration()
        {
            for (int i = 0; i < BoardSize; i++)
            {
                for (int j = 0; j < BoardSize; j++)
                {
                    if (i == (BoardSize-1) && j == (BoardSize-1))
                    {
                        if (_board[i, j] != NO_PIECE)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (_board[i, j] != (i * BoardSize) + 1 + j)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public void Shuffle()
        {
            Random r = new Random();
            // A step whose source cell is off the board does nothing, so fewer than 200 slides may
            // actually happen.
            for (int i = 0; i < 200; i++)
            {
                Direction dir = (Direction) r.Next(1, 5);
                MakeMove(dir);
            }
        }

        /// <summary>
        /// With the gap at (1,1), UP moves the piece at (2,1) up into the gap, and the gap drops to
        /// (2,1).
        /// </summary>
        private void MakeMove(Direction direction)
        {
            switch (direction)
            {
                case Direction.UP:
                    if (IsValidBoardPosition(_emptySquare.Row + 1, _emptySquare.Column)) Move(_emptySquare.Row + 1, _emptySquare.Column);
                    break;
                case Direction.DOWN:
                    if (IsValidBoardPosition(_emptySquare.Row - 1, _emptySquare.Column)) Move(_emptySquare.Row - 1, _emptySquare.Column);
                    break;
                case Direction.LEFT:
                    if (IsValidBoardPosition(_emptySquare.Row, _emptySquare.Column + 1)) Move(_emptySquare.Row, _emptySquare.Column + 1);
                    break;
                case Direction.RIGHT:
                    if (IsValidBoardPosition(_emptySquare.Row, _emptySquare.Column - 1)) Move(_emptySquare.Row, _emptySquare.Column - 1);
                    break;

                default:
                    break;
            }
        }
        
        /// <summary>
        /// Swaps only when both cells are on the board, so Move given an off-board cell leaves the
        /// grid unchanged.
        /// </summary>
        private void SwapPieces(int rowFrom, int columnFrom, int rowTo, int columnTo)
        {
            if (IsValidBoardPosition(rowFrom, columnFrom) && IsValidBoardPosition(rowTo, columnTo))
            {
                int piece = _board[rowFrom, columnFrom];
                _board[rowFrom, columnFrom] = _board[rowTo, columnTo];
                _board[rowTo, columnTo] = piece;
            }            
        }
    }
}
