using System.Collections.Generic;

namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// A 3x3 grid of cells plus the eight lines that win. The first index is the row and the second
    /// is the column, as the goal-line lookups show.
    /// </summary>
    public class Board
    {
        private Cell[,] _cells;
        private List<GoalLine> _goalLines;

        public Board()
        {
            _cells = new Cell[3, 3];

            for (int i = 0; i < _cells.GetLength(0); i++)
            {
                for (int j = 0; j < _cells.GetLength(1); j++)
                {
                    _cells[i, j] = new Cell();
                }
            }

            // Compute goals
            _goalLines = new List<GoalLine>(_cells.GetLength(0) + _cells.GetLength(1) + 2);

            // The capacity above is 3 rows + 3 columns + 2 diagonals = 8 lines.
            for (int row = 0; row < _cells.GetLength(0); row++)
            {
                // Row lines step along the columns, for example (row,0), (row,1), (row,2).
                _goalLines.Add(new GoalLine(row, 0, 0, 1, _cells.GetLength(0)));
            }

            for (int coloumn = 0; coloumn < _cells.GetLength(1); coloumn++)
            {
                _goalLines.Add(new GoalLine(0, coloumn, 1, 0, _cells.GetLength(1)));
            }

            // This is the main diagonal: (0,0), (1,1), (2,2).
            _goalLines.Add(new GoalLine(0, 0, 1,  1, _cells.GetLength(0)));
            // The anti-diagonal starts in the last column and steps left: (0,2), (1,1), (2,0).
            _goalLines.Add(new GoalLine(0, _cells.GetLength(1) - 1, 1,  -1, _cells.GetLength(1)));
        }

        /// <summary>
        /// Dimension 0 is the row index in the lookups, so this is the row count. It equals Height
        /// on the 3x3 board.
        /// </summary>
        public int Width
        {
            get
            {
                return _cells.GetLength(0);
            }
        }

        public int Height
        {
            get
            {
                return _cells.GetLength(1);
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by callers change the board's win
        /// rules.
        /// </summary>
        public List<GoalLine> GoalLines
        {
            get
            {
                return _goalLines;
            }
        }

        /// <summary>
        /// Returns the array itself, so writing to its cells changes the board.
        /// </summary>
        public Cell[,] Cells
        {
            get
            {
                return _cells;
            }
        }

        /// <summary>
        /// Empties every cell. The Cell instances and the goal lines are kept.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < _cells.GetLength(0); i++)
            {
                for (int j = 0; j < _cells.GetLength(1); j++)
                {
                    _cells[i, j].Clear();
                }
            }

        }

        /// <summary>
        /// True if the player owns every cell of any one line. A full board with no such line
        /// returns false, so draws need IsFull.
        /// </summary>
        public bool VictoryAchieved(Game game, PlayerID playerID)
        {
            foreach (GoalLine goalLine in _goalLines)
            {
                if (GoalLineAcheived(goalLine, playerID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines if a player has acheived a goal line. The goal line
        /// is only considered complete for a player if he owns all cells.
        /// </summary>
        /// <param name="goalLine"></param>
        /// <param name="playerID"></param>
        /// <returns></returns>
        public bool GoalLineAcheived(GoalLine goalLine, PlayerID playerID)
        {
            // Zero rounds means the line may have no empty cells.
            return GoalLineAcheivedIn(goalLine, playerID, 0);
        }

        public bool IsFull()
        {
            for (int i = 0; i < _cells.GetLength(0); i++)
            {
                for (int j = 0; j < _cells.GetLength(1); j++)
                {
                    if (_cells[i, j].IsEmpty())
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// True if at least one cell on the line is empty, whoever owns the other cells.
        /// </summary>
        public bool GoalLineHasFreeCell(GoalLine goalLine)
        {
            for (int i = 0; i < goalLine.Length; i++)
            {
                int coloumn = goalLine.StartColoumn + i * goalLine.DeltaColoumn;
                int row = goalLine.StartRow + i * goalLine.DeltaRow;

                if (_cells[row, coloumn].IsEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines if a player has acheived a goal line or is a number
        /// of rounds away from acheiving it. The goal line
        /// is only considered complete for a player if he owns all cells.
        /// E.g. the player is considered to be "N" rounds away from
        /// completion if he only needs to place N number of pieces on
        /// free cells on the goal line.
        /// </summary>
        /// <param name="goalLine"></param>
        /// <param name="playerID"></param>
        /// <param name="rounds">The number of rounds the player is away from acheiving the goal line.</param>
        /// <returns></returns>
        public bool GoalLineAcheivedIn(GoalLine goalLine, PlayerID playerID, int rounds)
        {
            // Compute number of holes
            int holes = 0;

            // Compute number of pieces
            int pieces = 0;

            // Compute number of opponent pieces
            int opponentPieces = 0;

            AnalyzeGoalLine(goalLine, playerID, out holes, out pieces, out opponentPieces);

            // A single opponent piece rules the line out, whatever the number of rounds.
            if (opponentPieces > 0)
            {
                return false;
            }

            // This means "within N rounds", not "exactly N". For example, with X, empty, empty and
            // no opponent pieces, rounds 1 gives false and rounds 2 gives true. Negative rounds
            // always give false.
            if (holes <= rounds)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts the line's cells by owner, so holes + playerPieces + opponentPieces = Length.
        /// Every cell of the line must lie inside the array, or the lookup throws.
        /// </summary>
        private void AnalyzeGoalLine(
            GoalLine goalLine,
            PlayerID playerID,
            out int holes,
            out int playerPieces, 
            out int opponentPieces)
        {
            // Compute number of holes
            holes = 0;

            // Compute number of pieces
            playerPieces = 0;

            // Compute number of opponent pieces
            opponentPieces = 0;

            for (int i = 0; i < goalLine.Length; i++)
            {
                int coloumn = goalLine.StartColoumn + i * goalLine.DeltaColoumn;
                int row = goalLine.StartRow + i * goalLine.DeltaRow;

                if (_cells[row, coloumn].IsEmpty())
                {
                    holes++;
                }
                else if (_cells[row, coloumn].OccupiedBy == playerID)
                {
                    playerPieces++;
                }
                else if (_cells[row, coloumn].OccupiedBy != playerID)
                {
                    // Any occupant that is not this exact PlayerID instance counts as an opponent.
                    opponentPieces++;
                }
            }

        }
    }


}
