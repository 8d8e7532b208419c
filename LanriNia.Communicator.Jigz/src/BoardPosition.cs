/*
 * Holds a mutable row and column pair; JigzBoard keeps one to track the empty square and updates
 * it in place after each move.
 */
namespace LanriNia.Communicator.Jigz
{
    public class BoardPosition
    {
        int _row;
        int _column;

        public BoardPosition(int row, int column)
        {
            _row = row;
            _column = column;
        }

        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }
    }
}
