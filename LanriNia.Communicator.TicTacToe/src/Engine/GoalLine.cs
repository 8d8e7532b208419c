namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// Represents a goal line in the board.
    /// </summary>
    public class GoalLine
    {
        private int _startRow;
        private int _startColoum;
        private int _deltaRow;
        private int _deltaColoumn;
        private int _length;

        /// <summary>
        /// Cell i of the line is (startRow + i*deltaRow, startColoum + i*deltaColoumn) for i from 0
        /// to length-1. For example, a start of (0,2), a delta of (1,-1) and a length of 3 give the
        /// cells (0,2), (1,1) and (2,0).
        /// </summary>
        public GoalLine( int startRow, int startColoum, int deltaRow, int deltaColoumn, int length)
        {
            _startRow = startRow;
            _startColoum = startColoum;
            _deltaRow = deltaRow;
            _deltaColoumn = deltaColoumn;
            _length = length;
        }

        public int DeltaColoumn
        {
            get
            {
                return _deltaColoumn;
            }
            set
            {
                _deltaColoumn = value;
            }
        }

        /// <summary>
        /// The gap between to points on the goal line.
        /// </summary>
        public int DeltaRow
        {
            get
            {
                return _deltaRow;
            }
            set
            {
                _deltaRow = value;
            }
        }

        /// <summary>
        /// Goal line length.
        /// </summary>
        public int Length
        {
            get
            {
                return _length;
            }
        }

        /// <summary>
        /// A cell with the gaol line.
        /// </summary>
        public int StartColoumn
        {
            get
            {
                return _startColoum;
            }
            set
            {
                _startColoum = value;
            }
        }

        /// <summary>
        /// A cell with in the goal line.
        /// </summary>
        public int StartRow
        {
            get
            {
                return _startRow;
            }
            set
            {
                _startRow = value;
            }
        }

        /// <summary>
        /// Index is the position along the line, not a board column.
        /// </summary>
        public int GetColoumnValue(int index)
        {
            return _startColoum + index * _deltaColoumn;
        }

        public int GetRowValue(int index)
        {
            return _startRow + index * _deltaRow;
        }
    }
}
