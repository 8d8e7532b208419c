namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// A goal line is used to determine if a player has won.
    /// A win is acheived if a player occupies all cells of a goal
    /// line. If one opponent cell is encountered the goal line is
    /// destroyed.
    /// </summary>
    public struct GoalLine
    {
        /// <summary>
        /// Cell i of the line is (StartRow + i*DeltaRow, StartColoumn + i*DeltaColoumn) for i from
        /// 0 to Length - 1. For example, (0, 2, 1, -1, 3) gives (0,2), (1,1), (2,0).
        /// </summary>
        public int StartRow;
        public int StartColoumn;
        public int DeltaRow;
        public int DeltaColoumn;
        public int Length;

        public GoalLine(
            int startRow,
            int startColoumn,
            int deltaRow,
            int deltaColoumn,
            int length)
        {
            StartRow = startRow;
            StartColoumn = startColoumn;
            DeltaRow = deltaRow;
            DeltaColoumn = deltaColoumn;
            Length = length;
        }
    }
}
